/*
 * Pages through help images by swapping the main texture on backObject's material, starting at the
 * first image, as NextText and PreviousText move one index.
 */
using UnityEngine;
using System.Collections.Generic;

public class HelpMenuScript : MonoBehaviour {

	public GameObject backObject;
	public List<Texture2D> backGround = new List<Texture2D>();
	
	private int listNumber = 0;
	
	// Use this for initialization
	void Start () {
		backObject.renderer.material.mainTexture = backGround[0];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void NextText(){
		// The index stops at 5, so backGround needs at least six textures.
		if(listNumber + 1 <= 5){
			listNumber ++;
		}
		
		backObject.renderer.material.mainTexture = backGround[listNumber];
	}
	
	public void PreviousText(){		
		if(listNumber - 1 >= 0){
			listNumber --;
		}
		
		backObject.renderer.material.mainTexture = backGround[listNumber];
	}
}
