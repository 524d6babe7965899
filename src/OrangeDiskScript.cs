/*
 * Moves a fired disk, and when it strikes a tagged side of a wall, it moves the shared orange
 * portal onto that side and destroys the disk. All state is static, so every disk shares one
 * portal and one record of the wall under it. wallList holds at most that one wall, and isWallList
 * is true exactly when the list is filled. While isBlue is set, the wall under the portal is made
 * a trigger and drawn below the portal. Moving the portal always restores the previous wall first.
 */
using UnityEngine;
using System.Collections.Generic;
public class OrangeDiskScript : MonoBehaviour {
	
	float thisX,thisY;
	public GameObject orangePortalPrefab;
	static bool isWallList;
	static bool isBlue;
	static GameObject orangePortal;
	static List<GameObject> wallList=new List<GameObject>();
	// Use this for initialization
	void Start () 
	{
		
		GameObject GunObject = GameObject.Find("part_rock2et");
		GunRotate GunRotateScript = GunObject.GetComponent<GunRotate>();
		
		thisX = gameObject.transform.position.x;
		thisY = gameObject.transform.position.y;
		


		orangePortal = GunRotateScript.getOrangePortal();
		// Multiplying down by -850 flips its sign, so the push is 850 along the local up axis.
		gameObject.rigidbody2D.AddRelativeForce (Vector3.down*-850f);

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// The fields are static, so calling this on any instance, even one created with new, resets
	/// the shared state.
	/// </summary>
	public void ClearList()
	{
		wallList.Clear ();
		isWallList = false;
		isBlue = false;
	}

	public void setBlueBool(bool blue)
	{

		isBlue = blue;
		// wallList[0] exists only while a wall is recorded; passing false leaves the wall
		// unchanged.
		if(blue && isWallList)
		{
			wallList[0].gameObject.collider2D.isTrigger = true;
			wallList[0].gameObject.transform.parent.gameObject.renderer.sortingOrder = 1;
			orangePortal.renderer.sortingOrder=2;
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{

		// Any trigger other than ActiveBox destroys the disk.
		if (other.gameObject.tag != "ActiveBox") 
		{

			Destroy(gameObject);
	
		}

	}

	void OnCollisionEnter2D(Collision2D other) 
	{

		Debug.Log (other.gameObject.tag);
		if (other.gameObject.tag == "LeftSide") 
		{
			// Undo the old wall before clearing, while wallList[0] still points at it.
			if(isWallList)
			{
				
				wallList[0].gameObject.transform.parent.gameObject.renderer.sortingOrder = 0;
				wallList[0].collider2D.isTrigger = false;
				wallList.Clear();
				isWallList=false;
			}

			// The portal sits 0.15 units left of the wall's centre and faces 180 degrees; a wall
			// at (2, 3) gives (1.85, 3).
			orangePortal.transform.position = other.transform.position-new Vector3(0.15f,0,0);

			orangePortal.transform.rotation = Quaternion.Euler(new Vector3(0,0,180));
			orangePortal.SetActive(true);
			wallList.Add(other.gameObject);
			isWallList = true;
			if(isBlue)
			{
				other.gameObject.collider2D.isTrigger = true;
				other.gameObject.transform.parent.gameObject.renderer.sortingOrder=1;
				orangePortal.renderer.sortingOrder=2;
			}
		}
		if (other.gameObject.tag == "RightSide") 
		{
			if(isWallList)
			{
				wallList[0].gameObject.transform.parent.gameObject.renderer.sortingOrder = 0;
				wallList[0].collider2D.isTrigger = false;
				wallList.Clear();
				isWallList=false;
			}


			// Subtracting -0.15 puts the portal 0.15 units to the right, facing 0 degrees.
			orangePortal.transform.position = other.transform.position-new Vector3(-0.15f,0,0);

			orangePortal.transform.rotation = Quaternion.Euler(new Vector3(0,0,0));
			orangePortal.SetActive(true);
			wallList.Add(other.gameObject);
			isWallList = true;
			if(isBlue)
			{
				other.gameObject.collider2D.isTrigger = true;
				other.gameObject.transform.parent.gameObject.renderer.sortingOrder=1;
				orangePortal.renderer.sortingOrder=2;
			}
		}
		if (other.gameObject.tag == "DownSide") 
		{
			if(isWallList)
			{
				Debug.Log("ife girdi");
				wallList[0].gameObject.transform.parent.gameObject.renderer.sortingOrder = 0;
				wallList[0].collider2D.isTrigger = false;
				wallList.Clear();
				isWallList=false;
			}

			// The portal goes 0.15 units below the wall, facing -90 degrees.
			orangePortal.transform.position = other.transform.position-new Vector3(0,0.15f,0);
			orangePortal.transform.rotation = Quaternion.Euler(new Vector3(0,0,-90));
			orangePortal.SetActive(true);

			wallList.Add(other.gameObject);
			isWallList = true;
			if(isBlue)
			{
				other.gameObject.collider2D.isTrigger = true;
				other.gameObject.transform.parent.gameObject.renderer.sortingOrder=1;
				orangePortal.renderer.sortingOrder=2;
			}
		}
		if (other.gameObject.tag == "Upside") 
		{
			if(isWallList)
			{
				wallList[0].gameObject.transform.parent.gameObject.renderer.sortingOrder = 0;
				wallList[0].collider2D.isTrigger = false;
				wallList.Clear();
				isWallList=false;
			}
			// The portal goes 0.15 units above the wall, facing 90 degrees.
			orangePortal.transform.position = other.transform.position-new Vector3(0,-0.15f,0);

			orangePortal.transform.rotation = Quaternion.Euler(new Vector3(0,0,90));
			orangePortal.SetActive(true);
			wallList.Add(other.gameObject);
			isWallList = true;
			if(isBlue)
			{
				other.gameObject.collider2D.isTrigger = true;
				other.gameObject.transform.parent.gameObject.renderer.sortingOrder=1;
				orangePortal.renderer.sortingOrder=2;
			}
		}
		// The disk is destroyed after every collision, whether or not a side tag matched.
		Destroy(gameObject);
	}
}
