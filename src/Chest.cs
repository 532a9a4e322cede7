/*
 * Puts a free spin behind a cooldown. The time of the last opening is kept as DateTime ticks in
 * PlayerPrefs. The static isFreeSpin flag and the button sprite switch between the free and bet
 * states as the msToWait window runs out.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Chest : MonoBehaviour {

	public Button TurnButton;
	bool isStarted;
	/// <summary>
	/// Static, so other scripts can read whether the next spin is free.
	/// </summary>
	public static bool isFreeSpin = true;
	public Sprite freeSprite;
	public Sprite betSprite1;
	public Sprite betSprite2;
	ulong lastChestOpen;
	public float msToWait = 7000;
	public Text chestTimer;

	// Use this for initialization
	void Start () {
		// A missing or unparsable value becomes 0, so the chest is ready at once.
		if (!ulong.TryParse(PlayerPrefs.GetString("LastChestOpen"), out lastChestOpen)) {
			lastChestOpen = 0;
		}
		if (!IsChestReady()) {
			TurnButton.image.sprite = betSprite1;
			isFreeSpin = false;
		}
	}

	public void ChestClick() {
		if (IsChestReady()) {
			lastChestOpen = (ulong)System.DateTime.Now.Ticks;
			// Ticks are stored as a string, since PlayerPrefs holds no 64-bit integer.
			PlayerPrefs.SetString("LastChestOpen", lastChestOpen.ToString());
			TurnButton.image.sprite = betSprite1;
			isFreeSpin = false;
		}
	}
	private bool IsChestReady() {

		ulong diff=((ulong)DateTime.Now.Ticks-lastChestOpen);
		ulong m=diff/TimeSpan.TicksPerMillisecond;
		float secondLeft=(msToWait-m)/1000.0f;
		if (secondLeft<0)
		{
			// Readiness checks also set the timer label.
			chestTimer.text = "Ulala... Free  Spin" ;
			return true;
		}
		return false;
	}

	// Update is called once per frame
	void Update () {
		// This runs only while a bet sprite shows, so once freeSprite is set the countdown stops
		// until ChestClick swaps it back.
		if (TurnButton.image.sprite == betSprite1 || TurnButton.image.sprite == betSprite2) {
			if (IsChestReady ()) {
			
				TurnButton.image.sprite = freeSprite;
				isFreeSpin = true;
			} else {
				ulong diff = ((ulong)DateTime.Now.Ticks - lastChestOpen);
				ulong m = diff / TimeSpan.TicksPerMillisecond;
				float secondLeft = (msToWait - m) / 1000.0f;
				string r = "Time Left : ";
				// For example, 3725 seconds left gives 1h, leaving 125, which is then shown as 02m
				// 05s.
				r += ((int)secondLeft / 3600).ToString () + "h  ";
				secondLeft -= ((int)secondLeft / 3600) * 3600;

				r += ((int)secondLeft / 60).ToString ("00") + "m  ";
				r += (secondLeft % 60).ToString ("00") + "s";
				chestTimer.text = r;
			}
		}
	}
}
