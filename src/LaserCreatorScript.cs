/*
 * Draws a laser from this object along its local negative right axis with its LineRenderer, and
 * reacts to whatever the beam hits. Update stops and restarts the fireLaser coroutine every frame,
 * so one loop pass runs per frame. The static isLaserCreate flag decides whether the beam is
 * drawn; laserOpen and laserShutDown switch it, and other scripts read it through
 * isLaserBoolGetter. Depending on the tag it hits, the beam destroys bullets, switches the portal
 * lasers on or off, opens or closes RedClosedDoor, or reloads the level.
 */
using UnityEngine;
using System.Collections;

public class LaserCreatorScript : MonoBehaviour {

	LineRenderer laser;
	LineRenderer laserSec;
	static bool isSecondRayCreate;
	OrangeDiskScript ornObj = new OrangeDiskScript();
	BlueDiskScript blObj = new BlueDiskScript();
	GameObject bluePortal, orangePortal;
	BluePortalScript bluScriptObj = new BluePortalScript();
	OrangePortalScript ornScriptObj = new OrangePortalScript();
	/// <summary>
	/// Static, so every instance and every caller shares one on/off state.
	/// </summary>
	static bool isLaserCreate = false;
	GameObject RedClosedDoor;
	// Use this for initialization
	void Start () {
		laser = gameObject.GetComponent<LineRenderer> ();
		laser.enabled = false;
		RedClosedDoor=GameObject.Find("RedClosedDoor");
	}
	
	// Update is called once per frame
	void Update () {
		StopCoroutine ("fireLaser");
		StartCoroutine ("fireLaser");
	}

	public void laserShutDown()
	{
		isLaserCreate = false;
	}
	public void laserOpen()
	{
		isLaserCreate = true;
	}
	public bool isLaserBoolGetter()
	{
		return isLaserCreate;
	}
	IEnumerator fireLaser()
	{
		laser.enabled = true;
		
		while (true) 
		{
			if(isLaserCreate)
			{
				Ray2D ray = new Ray2D(transform.position,-transform.right);
				RaycastHit2D hit = Physics2D.Raycast(transform.position,-transform.right);
				laser.SetPosition (0, ray.origin);
				
				if (hit) 
				{
				
					
					if(hit.transform.gameObject.tag=="Bullet")
					{
						Destroy(hit.transform.gameObject);
						laser.SetPosition (1, hit.point);
					}
					else if(hit.transform.gameObject.tag == "Player")
					{
						// Touching the player switches both portal lasers off and clears the
						// disks' shared wall state before the level saved under ChoosenLevel is
						// reloaded.
						bluScriptObj.secondLaserCloser();
						ornScriptObj.secondLaserCloser();						
						blObj.ClearList();
						ornObj.ClearList();
						laser.SetPosition (1, hit.point);
						
						Application.LoadLevel(PlayerPrefs.GetInt("ChoosenLevel"));
					}
					else if(hit.transform.gameObject.tag=="OrangeLaser")
					{
						bluScriptObj.secondLaser();
						laser.SetPosition (1, hit.point);
					}
					else if(hit.transform.gameObject.tag=="BlueLaser")
					{
						
						ornScriptObj.secondLaser();
						laser.SetPosition (1, hit.point);
					}
					else if(hit.transform.gameObject.tag == "LaserBoltHome")
					{
						RedClosedDoor.SetActive(false);
						laser.SetPosition (1, hit.point);
					}
					else
					{
						if(RedClosedDoor != null)
						{
							
							RedClosedDoor.SetActive(true);
						}
						
						laser.SetPosition (1, hit.point);
						bluScriptObj.secondLaserCloser();
						ornScriptObj.secondLaserCloser();						
					}
				}
				else
				{
					// With no hit the beam is drawn 20 units long and both portal lasers are
					// switched off.
					laser.SetPosition(1,ray.GetPoint(20));
					bluScriptObj.secondLaserCloser();
					ornScriptObj.secondLaserCloser();
				}
				
			}
			
			else
			{
				laser.enabled = false;
			}
			yield return null;
		
		}
	
	
	}
}
