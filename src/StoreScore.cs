/*
 * Copies saved progress from PlayerPrefs into static flags. A "Got..." key equal to 1 sets its
 * owned flag, and this is rechecked every frame so later saves show up. The "Score" key unlocks
 * vehicles in 1000-point steps on enable.
 */
using UnityEngine;

public class StoreScore : MonoBehaviour {
	private int TotalScore;
	public static bool canBlow;
	public static bool canSeed;
	public static bool canHarvest;
	public static bool canCrane;
	public static bool isBlower;
	public static bool isSeeder;
	public static bool isHarvest;
	public static bool isCrane;
	// Use this for initialization
	void OnEnable () {
		// Flags are only ever set to true here, so a key set back to 0 does not clear a flag that
		// is already true.
		if(PlayerPrefs.GetInt("GotBlower") == 1){
					isBlower = true;		
				}
				if(PlayerPrefs.GetInt("GotSeeder") == 1){
					isSeeder = true;		
				}
		if(PlayerPrefs.GetInt("GotHarvest") == 1){
					isHarvest = true;		
				}
		if(PlayerPrefs.GetInt("GotCrane") == 1){
					isCrane = true;		
				}
		TotalScore = PlayerPrefs.GetInt("Score");
		// The thresholds add up: a score of 2500 sets canBlow and canSeed, but not canHarvest or
		// canCrane.
		if (TotalScore >= 1000) {
			canBlow = true;
		}
		
		if (TotalScore >= 2000) {
			canSeed = true;
		}
		if (TotalScore >= 3000) {
			canHarvest = true;
		}
		if (TotalScore >= 4000) {
			canCrane = true;
		}
	}
	void Start () {
		Debug.Log (PlayerPrefs.GetInt ("Score"));
	}
	
	// Update is called once per frame
	void Update () {
		
			if(PlayerPrefs.GetInt("GotBlower") == 1){
				isBlower = true;		
			}
			if(PlayerPrefs.GetInt("GotSeeder") == 1){
				isSeeder = true;		
			}
			if(PlayerPrefs.GetInt("GotHarvest") == 1){
				isHarvest = true;		
			}
			if(PlayerPrefs.GetInt("GotCrane") == 1){
				isCrane = true;		
			}
		
	}
}
