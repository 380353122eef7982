/*
 * Keeps static game-wide flags and counters that any script can read or change, plus ad-removal
 * state stored in PlayerPrefs.
 */
using UnityEngine;


public static class GameConstants
{

	public static bool isGameOver, isGamePaused, isMissionFailed, isCrashed;
	public static bool isShowingObjective;
	public static int totalCoins;
	public static int mm;
	public static int ss = 20;
	
	public static int totalCash, levelNo, totalLevels =  12;
	public static bool purchasingWeapon;
	public static bool isAdsEnabled = true;
	public static GameMode CurrentGameMode = GameMode.CareerMode;
	public static bool isRestoreButtonDisabled(){
		// True only when both stored keys equal 1; an unset key reads as 0.
		if(PlayerPrefs.GetInt("removeads") == 1 && PlayerPrefs.GetInt("unlocked") == 1)
			return true;
		else
			return false;
	}

	public static void DisableAds(){
		PlayerPrefs.SetInt("removeads", 1);
		PlayerPrefs.Save();
		isAdsEnabled = false; 
	}

	/// <summary>
	/// Clears only the per-run flags and coins; cash, level, timer and ad settings survive.
	/// </summary>
	public static void Reset(){
		isGameOver = false;
		isCrashed = false;
		isGamePaused = false;
		isMissionFailed = false;
		totalCoins = 0;
	}
}
