using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.IO;
using System.Collections.Generic;

public class ReadTextTest : MonoBehaviour {
	public Text testtext;
	//list to hold names names
	public static List<string> FakeNames = new List<string>();

	public static List<string> MyList = new List<string>();

	//int to hold the line number
	public static int ll = 0;

	//the name of your file "without formats"
	public string txtFile = "first-names";

	void Start(){
		//calling Corutine function
		StartCoroutine (YieldingWork ());
	}

	//corutine function used to load the names over several frames
	//so to read only this much of lines at once
	//this function will decrease read times
	// you must correct this number after you add new names
	IEnumerator YieldingWork(){

		//this bool is a condition to stop loading
		bool workDone = false;

		//acsess txtFile
		TextAsset file = (TextAsset)Resources.Load (txtFile);

		//read the text inside the txtFile
		StringReader read = new StringReader (file.text);


		//read the numbers of lines in a while loop
		while ( !workDone && ( ll < 6000 ) ){
			// yield first so each frame reads at most 100 lines.
			yield return null;
			for (int i = 0; i < 100; i++) {
				var k = read.ReadLine ();
				if (k != null) {
					FakeNames.Add (k);
				} else 
				{
					// After end of file every later pass adds nothing but still counts ll up to
					// 6000.
					break;
					
				}
			}
			testtext.text = FakeNames [FakeNames.Count - 1];
			print(FakeNames.Count);
			// ll counts passes times 100, not lines read; it is static, so it is not reset when
			// another instance starts.
			ll+=100;

		}
	}

}
