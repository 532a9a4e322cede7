/*
 * Sets up a match in the lobby. The player count and bet live in static fields that other code can
 * read. Update repaints the four count buttons each frame from playerNumber, and the button
 * handlers change that value. GO takes the bet from HomeScript._scroe, saves the new balance and
 * loads the next scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerChoose : MonoBehaviour {

	public Button b2, b4, b6, b8;
	public Button Go, betBut;
	public Text NotEnoughText;
	public GameObject UnlockLevel;
	public Text LoadingText;
	public Color SelectedColor;

	/// <summary>
	/// Static, so the choices stay set after the scene changes.
	/// </summary>
	public static int playerNumber = 8;
	public static int betAmount =500;

	void Start()
	{
		// Resets both values each time this scene starts, so an earlier selection does not carry
		// over.
		betAmount = 500;
		betBut.GetComponentInChildren<Text>().text = betAmount.ToString ();
		playerNumber = 8;
	}

	void Update()
	{
		// Each branch fills the chosen button with SelectedColor and flips the text colours.
		// UnlockLevel shows only for eight players. Any other value leaves the colours as they
		// are.
		if(playerNumber == 8)
		{
			b8.GetComponent<Image> ().color = SelectedColor;
			b6.GetComponent<Image> ().color = Color.white;
			b4.GetComponent<Image> ().color = Color.white;
			b2.GetComponent<Image> ().color = Color.white;

			b8.GetComponentInChildren<Text>().color = Color.white;
			b6.GetComponentInChildren<Text>().color = SelectedColor;
			b4.GetComponentInChildren<Text>().color = SelectedColor;
			b2.GetComponentInChildren<Text>().color = SelectedColor;
			UnlockLevel.SetActive(true);
		}
		else if(playerNumber == 6)
		{
			b6.GetComponent<Image> ().color = SelectedColor;
			b8.GetComponent<Image> ().color = Color.white;
			b4.GetComponent<Image> ().color = Color.white;
			b2.GetComponent<Image> ().color = Color.white;

			b6.GetComponentInChildren<Text>().color = Color.white;
			b8.GetComponentInChildren<Text>().color = SelectedColor;
			b4.GetComponentInChildren<Text>().color = SelectedColor;
			b2.GetComponentInChildren<Text>().color = SelectedColor;
			UnlockLevel.SetActive(false);
		}
		else if(playerNumber == 4)
		{
			b4.GetComponent<Image> ().color = SelectedColor;
			b2.GetComponent<Image> ().color = Color.white;
			b6.GetComponent<Image> ().color = Color.white;
			b8.GetComponent<Image> ().color = Color.white;

			b4.GetComponentInChildren<Text>().color = Color.white;
			b2.GetComponentInChildren<Text>().color = SelectedColor;
			b6.GetComponentInChildren<Text>().color = SelectedColor;
			b8.GetComponentInChildren<Text>().color = SelectedColor;
			UnlockLevel.SetActive(false);
		}
		else if(playerNumber == 2)
		{
			b2.GetComponent<Image> ().color = SelectedColor;
			b6.GetComponent<Image> ().color = Color.white;
			b4.GetComponent<Image> ().color = Color.white;
			b8.GetComponent<Image> ().color = Color.white;

			b2.GetComponentInChildren<Text>().color = Color.white;
			b6.GetComponentInChildren<Text>().color = SelectedColor;
			b4.GetComponentInChildren<Text>().color = SelectedColor;
			b8.GetComponentInChildren<Text>().color = SelectedColor;
			UnlockLevel.SetActive(false);
		}
	}

    public void ChoosePlayer2()
    {
        playerNumber = 2;
    }

    public void ChoosePlayer4()
    {
        playerNumber = 4;
    }

    public void ChoosePlayer6()
    {
        playerNumber = 6;
    }

    public void ChoosePlayer8()
    {
        playerNumber = 8;
    }

	public void GO()
	{
		// When the balance is too low, the code only shows a message and deducts nothing.
		if (HomeScript._scroe < betAmount) 
		{
			NotEnoughText.gameObject.SetActive (true);
		}
		else {
			Go.GetComponent<Image> ().color = Color.gray;
			HomeScript._scroe -= betAmount;
			// Saves the reduced balance under the key held in HomeScript.playerScore before the
			// scene loads.
			PlayerPrefs.SetInt (HomeScript.playerScore, HomeScript._scroe);
			PlayerPrefs.Save ();
			LoadingText.gameObject.SetActive (true);
			// Loads the scene with build index 2.
			UnityEngine.SceneManagement.SceneManager.LoadScene (2);
		}
	}

	public void PlusIcon()
	{
		// A raise needs betAmount + 500 to be no more than the balance, with a cap of 5000. For
		// example, with a balance of 1200 the bet goes from 500 to 1000, since 500 < 701, and
		// stops there, since 1000 < 701 fails.
		if (betAmount < 5000 && betAmount < HomeScript._scroe - 499) {

			betAmount += 500;
			betBut.GetComponentInChildren<Text> ().text = betAmount.ToString ();
		}
	}

	public void MinusIcon()
	{
		// 500 is the lowest bet.
		if (betAmount > 500) {
			betAmount -= 500;
			betBut.GetComponentInChildren<Text> ().text = betAmount.ToString ();
		}
	}
}
