/*
 * Draws a beam along the object's local right axis while isMouseDownHere is true; other code sets
 * that flag through setMouseBool.
 */
using UnityEngine;
using System.Collections;

public class ScriptLaser : MonoBehaviour {

	LineRenderer laser;
	public bool isMouseDownHere;
	// Use this for initialization
	void Start () {
		laser = this.gameObject.GetComponent<LineRenderer> ();
		laser.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
			if (isMouseDownHere) {		
				StopCoroutine ("fireLaser");
				StartCoroutine ("fireLaser");
			}		
	}

	public void setMouseBool(bool isMouse)
	{
		this.isMouseDownHere = isMouse;
	}
	IEnumerator fireLaser()
	{
		laser.enabled = true;
		// Once the flag turns false, Update stops restarting the coroutine; the pass left from the
		// last frame resumes, leaves the loop and hides the laser.
		while (isMouseDownHere) {		
		
		Ray2D ray = new Ray2D(transform.position,transform.right);
		RaycastHit2D hit = Physics2D.Raycast(transform.position,transform.right);
		laser.SetPosition (0, ray.origin);
		// Hitting the player and hitting nothing both give a 20-unit beam.
		if(hit.collider != null && hit.collider.gameObject.tag != "Player"){
				laser.SetPosition (1, hit.point);
				}
		else{
			laser.SetPosition(1,ray.GetPoint(20));
		}
		
		yield return null;
				}
		laser.enabled = false;
	}
}
