/*
 * Counts coins picked up through trigger contacts and marks the level complete once the current
 * level's target is met. The next collision then shows an ad and the success dialog and advances
 * the current level. Targets are 1 coin for levels 1, 2 and 6, 3 for levels 3 and 4, and 4 for
 * level 5. The unlocked level in LevelNumber is only ever raised.
 */
using UnityEngine;

public class CoinHit : MonoBehaviour
{
	private byte coinHitCount;
	private int levelOpen;
	private bool isLevelComplete;
	
	void Start()
	{
		coinHitCount = 0;
		isLevelComplete = false;
		levelOpen = PlayerPrefs.GetInt(currentLevelKey, 1);
	}
	void Update()
	{
		switch(levelOpen) {
		case 1:
			if(coinHitCount == 1) {
				if (PlayerPrefs.GetInt (levelKey, 1) < 2) {
						PlayerPrefs.SetInt (levelKey, 2);
				}
				isLevelComplete = true;
			}
			break;
		case 2:
			if (coinHitCount == 1) {
					if (PlayerPrefs.GetInt (levelKey, 1) < 3) {
							PlayerPrefs.SetInt (levelKey, 3);
					}
					isLevelComplete = true;
			}
			break;
		case 3:
			if (coinHitCount == 3) {
					if (PlayerPrefs.GetInt (levelKey, 1) < 4) {
							PlayerPrefs.SetInt (levelKey, 4);
					}
					isLevelComplete = true;
			}
			break;
		case 4:
			if (coinHitCount == 3) {
					if (PlayerPrefs.GetInt (levelKey, 1) < 5) {
							PlayerPrefs.SetInt (levelKey, 5);
					}
					isLevelComplete = true;
			}
			break;
		case 5:
			if (coinHitCount == 4) {
					if (PlayerPrefs.GetInt (levelKey, 1) < 6) {
							PlayerPrefs.SetInt (levelKey, 6);
					}
					isLevelComplete = true;
			}
			break;
		case 6:
			if (coinHitCount == 1) {
				isLevelComplete = true;
			}
			break;
		}
	}
	void OnCollisionEnter(Collision col)
	{
		if (isLevelComplete) {


			AdNetworkID_Android.ShowChartboostAd ("Default");
			// The current level stops advancing at 6.
			if (levelOpen < 6) {
					PlayerPrefs.SetInt (currentLevelKey, levelOpen + 1);
			}


			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
			// The count starts over, so a later collision shows nothing again.
			coinHitCount = 0;
			isLevelComplete = false;
		}
	}

	void OnTriggerEnter(Collider col)
	{
		// Matches on the exact object name, and each coin is destroyed so it counts once.
		if (col.name == "coin") {
			++this.coinHitCount;
			Destroy(col.gameObject);
		}
	}
	string levelKey = "LevelNumber";
	string currentLevelKey = "CurrentLevel";
}
