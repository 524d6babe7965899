/*
 * Gives a frame-rate-independent step of two units per second.
 */
using UnityEngine;

public class MainMenuCharacterWalker : MonoBehaviour {
	
		public float getHValue ()
		{
				return 2.0F * Time.deltaTime;
		}
}
