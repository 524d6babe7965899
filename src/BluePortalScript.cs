/*
 * Runs the blue portal's second laser and shares the portal with the character and the box. Each
 * frame, Update passes the portal to them through setBlueTransform, works out the beam direction
 * from the portal's rotation, and, while the static isSecondCanOpen flag is set, restarts
 * fireLaser. fireLaser casts a ray and acts on what it hits: it destroys a Bullet, resets the
 * static disk state and reloads the saved level for the Player, and opens or closes RedClosedDoor
 * for anything else.
 */
using UnityEngine;
using System.Collections;

public class BluePortalScript: MonoBehaviour 
{
    static CharacterTransform charObj;

    /// <summary>
    /// Static, so secondLaser and secondLaserCloser switch the beam for every blue portal at once.
    /// </summary>
    static bool isSecondCanOpen = false;

    public bool isLaserCreate = false;

    LineRenderer laser;

    static GameObject ActiveBox;
    static ActiveBox ActObj;

    Vector2 laserVect;

    GameObject RedClosedDoor;

    OrangeDiskScript orangeDiskObj = new OrangeDiskScript();


    Quaternion toUp = Quaternion.Euler(new Vector3(0, 0, 90));
    Quaternion toLeft = Quaternion.Euler(new Vector3(0, 0, 180));
    Quaternion toRight = Quaternion.Euler(new Vector3(0, 0, 0));
    Quaternion toDown = Quaternion.Euler(new Vector3(0, 0, -90));

    //level tutma
    BlueDiskScript blObj = new BlueDiskScript();
    //level tutma

    static GameObject character = null;
    // Use this for initialization
    void Start()
    {
        character = GameObject.Find("CharacterRobotBoy");
        charObj = character.GetComponent<CharacterTransform>();

        ActiveBox = GameObject.Find("ActiveBox");
        if(ActiveBox != null)
            ActObj = ActiveBox.GetComponent<ActiveBox>();

        laser = gameObject.GetComponent<LineRenderer>();
        laser.enabled = false;

        RedClosedDoor = GameObject.Find("RedClosedDoor");
    }
	
	// Update is called once per frame
	void Update () 
    {
        // Because coroutines started by name resume after Update, stopping and restarting here
        // means each frame a fresh fireLaser makes one pass up to its yield.
        StopCoroutine("fireLaser");

        if (isSecondCanOpen)
        {
            GameObject laserCreator = GameObject.Find("LaserCreator");
            LaserCreatorScript lcObj = laserCreator.GetComponent<LaserCreatorScript>();

            // Reads the LaserCreator flag every frame; while it is false the beam is hidden and
            // collapsed onto the portal.
            isLaserCreate = lcObj.isLaserBoolGetter();

            StartCoroutine("fireLaser");
        }
        else
        {
            laser.enabled = false;
        }

        charObj.setBlueTransform(gameObject);
        if(ActiveBox != null)
            ActObj.setBlueTransform(gameObject);


        orangeDiskObj.setBlueBool(gameObject.activeInHierarchy);

        // Maps the four known facings to beam directions. Any other rotation keeps the previous
        // laserVect.
        if (transform.rotation == toUp)
            laserVect = Vector2.up;

        if (transform.rotation == toDown)
            laserVect = -Vector2.up;

        if (transform.rotation == toLeft)
            laserVect = -Vector2.right;

        if (transform.rotation == toRight)
            laserVect = Vector2.right;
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
        orangeDiskObj.setBlueBool(false);
    }

    IEnumerator fireLaser()
    {
        laser.enabled = true;

        while(true)
        {
            if (isLaserCreate)
            {
                // The beam is drawn along laserVect, the direction the hit test uses, and runs 20
                // units when nothing is hit.
                Ray2D ray = new Ray2D(transform.position, laserVect);
                RaycastHit2D hit = Physics2D.Raycast(transform.position, laserVect);
                laser.SetPosition(0, ray.origin);


                if (hit)
                {
                    // A bullet in the beam is destroyed, and the endpoint keeps its last position
                    // this pass.
                    if (hit.transform.gameObject.tag == "Bullet")
                    {
                        GameObject.Destroy(hit.transform.gameObject);
                    }

                    else if (hit.transform.gameObject.tag == "Player")
                    {
                        //level tutma
                        secondLaserCloser();
                        // Statics survive Application.LoadLevel, so the beam flag and both disks'
                        // wall records are reset first and the reloaded level starts clean.
                        blObj.ClearList();
                        orangeDiskObj.ClearList();
                        //level tutma
                        Application.LoadLevel(PlayerPrefs.GetInt("ChoosenLevel"));
                    }

                    else if (hit.transform.gameObject.tag == "LaserBoltHome")
                    {
                         // The door stays hidden only while the beam rests on the LaserBoltHome;
                         // any other hit brings it back.
                         RedClosedDoor.SetActive(false);

                        laser.SetPosition(1, hit.point);
                    }

                    else
                    {
                        if (RedClosedDoor != null)
                            RedClosedDoor.SetActive(true);

                        laser.SetPosition(1, hit.point);
                    }
                }

                else
                {
                    laser.SetPosition(1, ray.GetPoint(20));
                }
            }
            else
            {
                laser.enabled = false;
                laser.SetPosition(0, transform.position);
                laser.SetPosition(1, transform.position);
            }

            yield return null;
        }
    }
}
