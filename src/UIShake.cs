/*
 * Jitters the scale of a panel every frame for a set time through a coroutine, reached via the
 * static Instance set in Awake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIShake : MonoBehaviour {

	public GameObject BackPanel;
	public static UIShake Instance;
	// Use this for initialization
	void Awake () {
		Instance = this;
	}

	public IEnumerator Shake(float duration, float magnitude)
	{
		float elapsed = 0.0f;
		while (elapsed < duration) {
			// Each scale factor falls between 2.2 and 4 times magnitude.
			float x = Random.Range (2.2f, 4f) * magnitude;
			float y = Random.Range (2.2f, 4f) * magnitude;

			BackPanel.GetComponent<RectTransform> ().localScale = new Vector3 (x, y, 1f);
			elapsed += Time.deltaTime;
			yield return null;
		}

		// Restores unit scale once the time is up.
		BackPanel.GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
	}
}
