/*
 * Ends a level when the Player-tagged object touches this door. It advances and saves the chosen
 * level, raises the highest unlocked level, and loads the next scene, or returns to scene 0 once
 * past LastLevel. Escape also returns to scene 0, and both paths call Clear first.
 */
using UnityEngine;

public class PortalDoorScript : MonoBehaviour
{

		private int choosenLevel;

		BluePortalScript bluScriptObj = new BluePortalScript ();
		OrangePortalScript ornScriptObj = new OrangePortalScript ();

		OrangeDiskScript ornObj = new OrangeDiskScript ();
		BlueDiskScript blObj = new BlueDiskScript ();
		// Use this for initialization
		void Start ()
		{
				choosenLevel = PlayerPrefs.GetInt ("ChoosenLevel");
		}
	
		// Update is called once per frame
		void Update ()
		{
				if(Input.GetKeyDown(KeyCode.Escape)){
					Escaper();
				}
	}

		public void Escaper ()
		{
				Clear ();
				Application.LoadLevel (0);
		}

		void OnCollisionEnter2D (Collision2D other)
		{
			
				if (other.gameObject.tag == "Player") {					
					LevelPassed ();					
				}						
		}

		private void LevelPassed ()
		{
				// At level 21 with LastLevel 21, 22 exceeds the cap, so choosenLevel becomes 0 and
				// the menu loads.
				if (choosenLevel + 1 <= PlayerPrefs.GetInt ("LastLevel")) {

						choosenLevel++;
						PlayerPrefs.SetInt ("ChoosenLevel", choosenLevel);	

						if (choosenLevel > PlayerPrefs.GetInt ("PlayableLastLevel")) {
								PlayerPrefs.SetInt ("PlayableLastLevel", choosenLevel);
						}

						PlayerPrefs.Save ();
				} else {
						choosenLevel = 0;
				}
				Clear ();
				Application.LoadLevel (choosenLevel);
		}

		public void Clear ()
		{
				bluScriptObj.secondLaserCloser ();
				ornScriptObj.secondLaserCloser ();
				blObj.ClearList ();
				ornObj.ClearList ();
		}
}
