using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the menu by toggling panel GameObjects in place, not by loading Unity scenes. Each Load
/// method hides the panel passed in and shows one target panel.
/// </summary>
public class SceneSwitcher : MonoBehaviour {
	public GameObject MainMenuScene;
	public GameObject LevelSelectionScene;
	public GameObject ModeSelectionScene;
	public GameObject WeaponSelectionScene;
	public GameObject LoadingBackground; // REFERENCE OF LOADING BACKGROUND

	// Use this for initialization
	void Start () {
		//At Start Off Those Sceens Which We 
		//Don't Want To Display At Very First For Better Performance
		MainMenuScene.SetActive (false);
		LevelSelectionScene.SetActive (false);
		ModeSelectionScene.SetActive (false);
		// MainMenuScene is switched off and then on again, so it ends active while the level and
		// mode panels end hidden.
		MainMenuScene.SetActive (true);
	}

	// SHOW LOADING OVER SCENES
	public void ShowLoading(bool s){
		LoadingBackground.SetActive (s);
	}

	// GO TO "MAINMENU-SCENE" FROM OTHER GIVEN SCENE
	public void LoadMainMenuScene(GameObject currentScene){
		currentScene.SetActive (false);
		MainMenuScene.SetActive (true);
	}

	// GO TO "LEVELSELECTION-SCENE" FROM OTHER GIVEN SCENE
	public void LoadLevelSelectionScene(GameObject currentScene){
		currentScene.SetActive (false);
		LevelSelectionScene.SetActive (true);
	}

	// GO TO "MODESELECTION-SCENE" FROM OTHER GIVEN SCENE
	public void LoadModeSelectionScene(GameObject currentScene){
		currentScene.SetActive (false);
		ModeSelectionScene.SetActive (true);
	}
	
	// GO TO "WEAPONSELECTION-SCENE" FROM OTHER GIVEN SCENE
	public void LoadWeaponSelectionScene(GameObject currentScene){
		currentScene.SetActive (false);
		WeaponSelectionScene.SetActive (true);
	}

	// GO TO "GAMEPLAY-SCENE" FROM OTHER GIVEN SCENE
	public void LoadGamePlayScene(GameObject currentScene){
		// Only hides the current panel; no target panel is shown here.
		currentScene.SetActive (false);
	}

	public GameObject GetMainMenuScene(){
		return MainMenuScene;
	}
	public GameObject GetLevelSelectionScene(){
		return LevelSelectionScene;
	}
	public GameObject GetWeaponSelectionScene(){
		return WeaponSelectionScene;
	}
}
