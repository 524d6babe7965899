/*
 * Runs the orange portal. Each frame it passes its object to the character and, if the scene has
 * one, to an ActiveBox, and it reports its active state to the blue disk logic. It then derives
 * its laser direction from its rotation. When the static isSecondCanOpen flag is set by
 * secondLaser, the portal copies LaserCreatorScript's on/off state and draws a second beam out of
 * itself with the fireLaser coroutine. That beam works like the main laser, but it also blanks
 * itself when switched off.
 */
using UnityEngine;
using System.Collections;

public class OrangePortalScript : MonoBehaviour {
	static GameObject character = null;
	/// <summary>
	/// Static, so secondLaser called on any instance, including the one LaserCreatorScript creates,
	/// turns the beam on for the real portal.
	/// </summary>
	static bool isSecondCanOpen;
	public bool isLaserCreate;
	LineRenderer laser;
	OrangeDiskScript orangeDiskObj=new OrangeDiskScript();
	static CharacterTransform charObj;
	static GameObject ActiveBox;
	static ActiveBox ActObj;
	
	Quaternion toUp = Quaternion.Euler(new Vector3(0,0,90));
	Quaternion toLeft = Quaternion.Euler(new Vector3(0,0,180));
	Quaternion toRight = Quaternion.Euler(new Vector3(0,0,0));
	Quaternion toDown = Quaternion.Euler(new Vector3(0,0,-90));

	GameObject RedClosedDoor;

	Vector2 laserVect;

	
	BlueDiskScript blObj = new BlueDiskScript();
	
	// Use this for initialization
	void Start () 
	{
		character = GameObject.Find ("CharacterRobotBoy");
		charObj = character.GetComponent<CharacterTransform>();
		ActiveBox=GameObject.Find("ActiveBox");
		
		if(ActiveBox != null)
		{
			ActObj = ActiveBox.GetComponent<ActiveBox>();
		}
		laser = gameObject.GetComponent<LineRenderer> ();
		laser.enabled = false;
		RedClosedDoor=GameObject.Find("RedClosedDoor");
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Stopping first means at most one fireLaser runs, and it is restarted only while the
		// second laser is allowed.
		StopCoroutine ("fireLaser");
		
		if (isSecondCanOpen) 
		{
		
			GameObject laserCreatorObject = GameObject.Find ("LaserCreator");
		
			LaserCreatorScript laserCreatorScrObj = laserCreatorObject.GetComponent<LaserCreatorScript> ();
		
			isLaserCreate = laserCreatorScrObj.isLaserBoolGetter ();

			StartCoroutine ("fireLaser");
		}
		else 
		{
			laser.enabled=false;
		}
		
		charObj.setOrangeTransform (gameObject);
		
		if (ActiveBox != null) 
		{
			
			ActObj.setOrangeTransform (gameObject);
		}
		blObj.setOrangeBool (gameObject.activeInHierarchy);

		// These are the four rotations OrangeDiskScript gives the portal; a rotation matching none
		// leaves laserVect at its last value, which is zero at first.
		if (transform.rotation == toUp) 
		{
			laserVect = Vector2.up;
		}

		if (transform.rotation == toDown) 
		{
			laserVect = -Vector2.up;
			
		}
		if (transform.rotation == toLeft) 
		{
			laserVect = -Vector2.right;
		}
		if (transform.rotation == toRight) 
		{
			laserVect = Vector2.right;
		
		}
	}

	public void secondLaser()
	{
		isSecondCanOpen = true;
	}	
	public void secondLaserCloser()
	{
		isSecondCanOpen = false;
	}		

	void OnDisable()
	{
		blObj.setOrangeBool (false);
	}
	
	IEnumerator fireLaser()
	{
		laser.enabled = true;
		
		while (true) 
		{
			if(isLaserCreate)
			{
				Ray2D ray = new Ray2D(transform.position,laserVect);
				RaycastHit2D hit = Physics2D.Raycast(transform.position,laserVect);
				laser.SetPosition (0, ray.origin);
				
				if (hit) 
				{
					
					if(hit.transform.gameObject.tag=="Bullet")
					{
						Destroy(hit.transform.gameObject);
					}
					else if(hit.transform.gameObject.tag == "Player")
					{
					
						// Hitting the player turns the second beam off and clears the disks' wall
						// state before the level is reloaded.
						secondLaserCloser ();						
						blObj.ClearList();
						orangeDiskObj.ClearList();
					
						Application.LoadLevel(PlayerPrefs.GetInt("ChoosenLevel"));
					}
					else if(hit.transform.gameObject.tag == "LaserBoltHome")
					{
						RedClosedDoor.SetActive(false);
						laser.SetPosition (1, hit.point);
					}
					else
					{
						
						laser.SetPosition (1, hit.point);

						if(RedClosedDoor != null)
						{
							
							RedClosedDoor.SetActive(true);
						}
					}
				}
				else
				{
					laser.SetPosition(1,ray.GetPoint(20));
				}
				
			}
			
			else
			{
				// Both points collapse onto the portal so no old segment stays visible.
				laser.enabled = false;
				laser.SetPosition (0, transform.position);
				laser.SetPosition (1, transform.position);
			}
			yield return null;
			
		}
		
		
	}

}
