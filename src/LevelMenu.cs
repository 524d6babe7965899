/*
 * Drives the level-select screen from saved preferences. Start fixes the level cap at 21, writes a
 * first-run default of 1 for the chosen level and the highest unlocked level, and tints the button
 * of every unlocked level with openLevel. Each LevelN handler opens scene N only when the saved
 * highest unlocked level is at least N, then stores N as the chosen level, so the start button and
 * the portal continue from it. Scene numbers match level numbers.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelMenu : MonoBehaviour
{
		public Material openLevel;
		private int choosenLevel, lastLevel;
	public List<Button> buttonList = new List<Button> ();

		// Use this for initialization
		void Start ()
		{		
		// Written on every visit so that the portal, which reads LastLevel, never advances past
		// level 21.
		PlayerPrefs.SetInt ("LastLevel", 21);
				choosenLevel = PlayerPrefs.GetInt ("ChoosenLevel");
				lastLevel = PlayerPrefs.GetInt ("PlayableLastLevel");

				// GetInt gives 0 for a missing key, so 0 means a first run; stored levels start at
				// 1.
				if (choosenLevel == 0) {
						choosenLevel = 1;
						PlayerPrefs.SetInt ("ChoosenLevel", 1);
				}

				if (lastLevel == 0) {
						PlayerPrefs.SetInt ("PlayableLastLevel", 1);
						lastLevel = 1;
				}

				PlayerPrefs.Save ();

				// Buttons 0 to lastLevel-1 show as open: with lastLevel 3, the buttons for levels
				// 1 to 3 get openLevel. buttonList needs at least lastLevel entries.
				for (int i = 0; i < lastLevel; i++) {
						buttonList [i].image.material = openLevel;
		}

		}

		// Update is called once per frame
		void Update ()
		{
		
		}

		/// <summary>
		/// Level 1 is always open, so it loads without the unlock check.
		/// </summary>
		public void Level1 ()
		{
				Application.LoadLevel (1);
				PlayerPrefs.SetInt ("ChoosenLevel", 1);
				PlayerPrefs.Save ();

		}

		/// <summary>
		/// With PlayableLastLevel at 1 this does nothing; once the portal has raised it to 2 or
		/// more, scene 2 loads and 2 becomes the chosen level.
		/// </summary>
		public void Level2 ()
		{
				if (PlayerPrefs.GetInt ("PlayableLastLevel") >= 2) {
						Application.LoadLevel (2);
						PlayerPrefs.SetInt ("ChoosenLevel", 2);
						// Saving here keeps the chosen level if the game closes before any later
						// save.
						PlayerPrefs.Save ();
				}
		}

		public void Level3 ()
		{
				if (PlayerPrefs.GetInt ("PlayableLastLevel") >= 3) {
						Application.LoadLevel (3);
						PlayerPrefs.SetInt ("ChoosenLevel", 3);
						PlayerPrefs.Save ();
				}
		}

		public void Level4 ()
		{
				if (PlayerPrefs.GetInt ("PlayableLastLevel") >= 4) {
						Application.LoadLevel (4);
						PlayerPrefs.SetInt ("ChoosenLevel", 4);
						PlayerPrefs.Save ();
				}
		}

		public void Level5 ()
		{
				if (PlayerPrefs.GetInt ("PlayableLastLevel") >= 5) {
						Application.LoadLevel (5);
						PlayerPrefs.SetInt ("ChoosenLevel", 5);
						PlayerPrefs.Save ();
				}
		}

		public void Level6 ()
		{
				if (PlayerPrefs.GetInt ("PlayableLastLevel") >= 6) {
						Application.LoadLevel (6);
						PlayerPrefs.SetInt ("ChoosenLevel", 6);
						PlayerPrefs.Save ();
				}
		}

		public void Level7 ()
		{
				if (PlayerPrefs.GetInt ("PlayableLastLevel") >= 7) {
						Application.LoadLevel (7);
						PlayerPrefs.SetInt ("ChoosenLevel", 7);
						PlayerPrefs.Save ();
				}
		}

		public void Level8 ()
		{
				if (PlayerPrefs.GetInt ("PlayableLastLevel") >= 8) {
						Application.LoadLevel (8);
						PlayerPrefs.SetInt ("ChoosenLevel", 8);
						PlayerPrefs.Save ();
				}
		}

		public void Level9 ()
		{
				if (PlayerPrefs.GetInt ("PlayableLastLevel") >= 9) {
						Application.LoadLevel (9);
						PlayerPrefs.SetInt ("ChoosenLevel", 9);
						PlayerPrefs.Save ();
				}
		}

		/// <summary>
		/// The same number appears three times in each handler; changing one without the others
		/// makes the unlock check, the scene and the saved choice disagree.
		/// </summary>
		public void Level10 ()
		{
				if (PlayerPrefs.GetInt ("PlayableLastLevel") >= 10) {
						Application.LoadLevel (10);
						PlayerPrefs.SetInt ("ChoosenLevel", 10);
						PlayerPrefs.Save ();
				}
		}

		public void Level11 ()
		{
				if (PlayerPrefs.GetInt ("PlayableLastLevel") >= 11) {
						Application.LoadLevel (11);
						PlayerPrefs.SetInt ("ChoosenLevel", 11);
						PlayerPrefs.Save ();
				}
		}

		public void Level12 ()
		{
				if (PlayerPrefs.GetInt ("PlayableLastLevel") >= 12) {
						Application.LoadLevel (12);
						PlayerPrefs.SetInt ("ChoosenLevel", 12);
						PlayerPrefs.Save ();
				}
		}

		public void Level13 ()
		{
				if (PlayerPrefs.GetInt ("PlayableLastLevel") >= 13) {
						Application.LoadLevel (13);
						PlayerPrefs.SetInt ("ChoosenLevel", 13);
						PlayerPrefs.Save ();
				}
		}

		public void Level14 ()
		{
				if (PlayerPrefs.GetInt ("PlayableLastLevel") >= 14) {
						Application.LoadLevel (14);
						PlayerPrefs.SetInt ("ChoosenLevel", 14);
						PlayerPrefs.Save ();
				}
		}

		public void Level15 ()
		{
				if (PlayerPrefs.GetInt ("PlayableLastLevel") >= 15) {
						Application.LoadLevel (15);
						PlayerPrefs.SetInt ("ChoosenLevel", 15);
						PlayerPrefs.Save ();
				}
		}

		public void Level16 ()
		{
				if (PlayerPrefs.GetInt ("PlayableLastLevel") >= 16) {
						Application.LoadLevel (16);
						PlayerPrefs.SetInt ("ChoosenLevel", 16);
						PlayerPrefs.Save ();
				}
		}

		public void Level17 ()
		{
				if (PlayerPrefs.GetInt ("PlayableLastLevel") >= 17) {
						Application.LoadLevel (17);
						PlayerPrefs.SetInt ("ChoosenLevel", 17);
						PlayerPrefs.Save ();
				}
		}

		public void Level18 ()
		{
				if (PlayerPrefs.GetInt ("PlayableLastLevel") >= 18) {
						Application.LoadLevel (18);
						PlayerPrefs.SetInt ("ChoosenLevel", 18);
						PlayerPrefs.Save ();
				}
		}

		public void Level19 ()
		{
				if (PlayerPrefs.GetInt ("PlayableLastLevel") >= 19) {
						Application.LoadLevel (19);
						PlayerPrefs.SetInt ("ChoosenLevel", 19);
						PlayerPrefs.Save ();
				}
		}

		public void Level20 ()
		{
				if (PlayerPrefs.GetInt ("PlayableLastLevel") >= 20) {
						Application.LoadLevel (20);
						PlayerPrefs.SetInt ("ChoosenLevel", 20);
						PlayerPrefs.Save ();
				}
		}

		public void Level21 ()
		{
				// 21 equals the LastLevel cap, so this is the last level the portal can unlock.
				if (PlayerPrefs.GetInt ("PlayableLastLevel") >= 21) {
						Application.LoadLevel (21);
						PlayerPrefs.SetInt ("ChoosenLevel", 21);
						PlayerPrefs.Save ();
				}
		}
}
