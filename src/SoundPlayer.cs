/*
 * Mutes or plays gameMusic from the saved SoundVal, rereading it every frame so a toggle made in
 * the menu takes effect at once.
 */
using UnityEngine;

public class SoundPlayer : MonoBehaviour {

	static int SoundValue;
	public AudioSource gameMusic;
	
	// Use this for initialization
	void Start () {
		SoundValue = PlayerPrefs.GetInt("SoundVal");

		if(SoundValue == 1){
			gameMusic.mute = false;
			gameMusic.Play();
		}else{
			gameMusic.mute = true;	
		}
	}
	
	// Update is called once per frame
	void Update () {
		SoundValue = PlayerPrefs.GetInt("SoundVal");

		if(SoundValue == 1){
			gameMusic.mute = false;	
			// Music that started muted was never played, so turning sound on needs Play.
			if(!gameMusic.isPlaying){
				gameMusic.Play();
			}
		}else{
			gameMusic.mute = true;	
		}	

	}
}
