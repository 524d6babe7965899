/*
 * Handles main-menu buttons: scene changes, quitting, and a sound toggle stored as SoundVal 0 or
 * 1, with the button icon following the stored value.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuButtons : MonoBehaviour {

	public Button soundButton;
public Texture2D soundMat;
public Texture2D unSoundMat;
	
	// Use this for initialization
	void Start () {
		int soundVal = PlayerPrefs.GetInt("SoundVal");	
	
	// The icon is set only in scene 0; a missing SoundVal reads as 0 and shows the muted icon.
	if(Application.loadedLevel == 0){
			if(soundVal == 0){
				soundButton.image.material.mainTexture = unSoundMat;
			}else{
				soundButton.image.material.mainTexture = soundMat;
			}
		
		
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void StartGame(){
		// A missing ChoosenLevel reads as 0, so the first start falls back to level 1.
		if(PlayerPrefs.GetInt("ChoosenLevel") == 0){
			PlayerPrefs.SetInt("ChoosenLevel", 1);
			Application.LoadLevel(1);
		}else{
			Application.LoadLevel(PlayerPrefs.GetInt("ChoosenLevel"));
		}
	}
	
	public void BackToMenu(){
		
		Application.LoadLevel(0);
	}
	
	public void LevelMenu(){
		Application.LoadLevel("Levels");
	}
	
	public void ExitGame(){
		Application.Quit();
	}
	
	public void HelpMenu(){
		Application.LoadLevel("Help");	
	}
	
	public void VolumeChanger(){
		int soundVal = PlayerPrefs.GetInt("SoundVal");
		// Any value other than 0 counts as on and flips to 0.
		if(soundVal == 0){
			PlayerPrefs.SetInt("SoundVal", 1);
			PlayerPrefs.Save();	
			soundButton.image.material.mainTexture = soundMat;
		}else{
			PlayerPrefs.SetInt("SoundVal", 0);
			PlayerPrefs.Save();	
			soundButton.image.material.mainTexture = unSoundMat;
			
		}
	}
}
