/*
 * Drives a blue disk projectile: it pushes itself away when spawned and, on hitting a tagged wall
 * side, moves the shared blue portal onto that side. Static fields carry the portal's wall across
 * all disk instances, and they outlive scene reloads until ClearList resets them. Each time the
 * portal is placed, the wall it held before is restored. When the orange flag is set, the new wall
 * becomes a trigger and is drawn under the portal so objects pass through. The disk destroys
 * itself after any collision and on any trigger except an ActiveBox.
 */
using UnityEngine;
using System.Collections.Generic;

public class BlueDiskScript : MonoBehaviour
{
    float thisX;
    float thisY;

    public GameObject bluePortalPrefab;

    /// <summary>
    /// Static, so the flag is shared by every blue disk and persists across disks; setOrangeBool
    /// and ClearList change it.
    /// </summary>
    static bool isOrange = false;

    static bool isWallList = false;

    /// <summary>
    /// Holds at most one wall, the one now carrying the blue portal; isWallList marks whether
    /// wallList[0] is valid.
    /// </summary>
    static List<GameObject> wallList = new List<GameObject>();

    static GameObject bluePortal;


    // Use this for initialization
    void Start()
    {
        GameObject gun = GameObject.Find("part_rock2et");
        GunRotate gunScript = gun.GetComponent<GunRotate>();

        thisX = gameObject.transform.position.x;

        thisY = gameObject.transform.position.y;

        // Every disk gets the same portal object from the gun, so each placement moves that single
        // portal.
        bluePortal = gunScript.getBluePortal();


        // Vector3.down * -850 is an upward force of 850 in the disk's local frame, so the disk
        // flies along the gun's aim rotation.
        gameObject.rigidbody2D.AddRelativeForce(Vector3.down * -850);
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// BluePortalScript calls this before reloading a level, because the static list would
    /// otherwise still point at walls from the old scene.
    /// </summary>
    public void ClearList()
    {
        wallList.Clear();
        isWallList = false;
        isOrange = false;
    }

    public void setOrangeBool(bool orange)
    {
        isOrange = orange;

        // Applies the pass-through setup to the wall already held. Setting the flag to false does
        // not undo it.
        if (orange && isWallList)
        {
            wallList[0].gameObject.collider2D.isTrigger = true;
            wallList[0].gameObject.transform.parent.gameObject.renderer.sortingOrder = 1;
            bluePortal.renderer.sortingOrder = 2;
        }
    }

    void OnTriggerEnter2D (Collider2D other)
    {
        if (other.gameObject.tag != "ActiveBox")
            GameObject.Destroy(gameObject);
    }


    void OnCollisionEnter2D(Collision2D other)
    {

        if (other.gameObject.tag == "LeftSide")
        {

            // Returns the old wall to solid and sort order 0 before the list is emptied, so only
            // the newest wall stays open.
            if (isWallList)
            {
                wallList[0].gameObject.transform.parent.gameObject.renderer.sortingOrder = 0;
                wallList[0].collider2D.isTrigger = false;

                wallList.Clear();
                isWallList = false;
            }

            // Places the portal 0.15 units left of the side and faces it 180°, the toLeft facing
            // that ActiveBox and BluePortalScript check.
            bluePortal.transform.position = other.transform.position - new Vector3(0.15f, 0, 0);

            bluePortal.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 180));

            bluePortal.SetActive(true);

            wallList.Add(other.gameObject);
            isWallList = true;

            // Order in layer
            if (isOrange)
            {
                // The wall becomes a trigger so bodies pass into the portal, and the wall's parent
                // is drawn at order 1, beneath the portal at order 2.
                other.gameObject.collider2D.isTrigger = true;
                other.gameObject.transform.parent.gameObject.renderer.sortingOrder = 1;
                bluePortal.renderer.sortingOrder = 2;
            }
        }

        if (other.gameObject.tag == "RightSide")
        {

            if (isWallList)
            {
                Debug.Log("ife girdi");

                wallList[0].gameObject.transform.parent.gameObject.renderer.sortingOrder = 0;
                wallList[0].collider2D.isTrigger = false;
                wallList.Clear();
                isWallList = false;
            }

            // Subtracting -0.15 shifts the portal 0.15 units to the right, with facing 0
            // (toRight).
            bluePortal.transform.position = other.transform.position - new Vector3(-0.15f, 0, 0);


            bluePortal.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));

            bluePortal.SetActive(true);

            wallList.Add(other.gameObject);
            isWallList = true;

            // Order in layer
            if (isOrange)
            {
                other.gameObject.collider2D.isTrigger = true;
                other.gameObject.transform.parent.gameObject.renderer.sortingOrder = 1;
                bluePortal.renderer.sortingOrder = 2;
            }
        }

        if (other.gameObject.tag == "DownSide")
        {
            if (isWallList)
            {
                Debug.Log("ife girdi");

                wallList[0].gameObject.transform.parent.gameObject.renderer.sortingOrder = 0;
                wallList[0].collider2D.isTrigger = false;
                wallList.Clear();
                isWallList = false;
            }

            bluePortal.transform.position = other.transform.position - new Vector3(0, 0.15f, 0);


            bluePortal.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -90));

            bluePortal.SetActive(true);

            wallList.Add(other.gameObject);
            isWallList = true;


            // Order in layer
            if (isOrange)
            {
                other.gameObject.collider2D.isTrigger = true;
                other.gameObject.transform.parent.gameObject.renderer.sortingOrder = 1;
                bluePortal.renderer.sortingOrder = 2;
            }
        }

        if (other.gameObject.tag == "Upside")
        {
            if (isWallList)
            {
                wallList[0].gameObject.transform.parent.gameObject.renderer.sortingOrder = 0;
                wallList[0].collider2D.isTrigger = false;
                wallList.Clear();
                isWallList = false;
            }

            // Places the portal 0.15 units above the side, facing 90 (toUp).
            bluePortal.transform.position = other.transform.position - new Vector3(0, -0.15f, 0);


            bluePortal.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 90));

            bluePortal.SetActive(true);

            wallList.Add(other.gameObject);
            isWallList = true;


            // Order in layer
            if (isOrange)
            {
                other.gameObject.collider2D.isTrigger = true;
                other.gameObject.transform.parent.gameObject.renderer.sortingOrder = 1;
                bluePortal.renderer.sortingOrder = 2;
            }
        }

        // Runs after every collision, tagged or not, so a disk places the portal at most once.
        GameObject.Destroy(gameObject);
    }
}
