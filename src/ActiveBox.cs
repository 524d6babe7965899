/*
 * Moves a physics box, keeps it upright, switches the laser off or on as it lands, and carries it
 * through the portals. BluePortalScript's Update calls setBlueTransform every frame, and
 * setOrangeTransform supplies the other portal; OnTriggerEnter2D needs both set before the box
 * touches a portal. Each frame, Update copies the character's laser flag into isCharacterOnLaser,
 * and collisions read it to decide whether the laser may reopen. Other scripts can read boxOnLaser
 * through getLaserBoolBox. A teleport places the box 0.5 units in front of the exit portal and
 * rewrites its velocity according to which way that portal faces.
 */
using UnityEngine;

public class ActiveBox : MonoBehaviour
{
    /// <summary>
    /// Entering a BluePortal trigger sends the box out of the orange portal, and entering an
    /// OrangePortal trigger sends it out of the blue one.
    /// </summary>
    GameObject orangePortalPosition;
    GameObject bluePortalPosition;
    GameObject laserCreator;
    GameObject player;
    /// <summary>
    /// Copied from the character every frame, so a collision sees its state from the last frame.
    /// </summary>
    bool isCharacterOnLaser;
    bool boxOnLaser;

    /// <summary>
    /// These are the four facings BlueDiskScript gives a portal (z = 90, 180, 0, -90); a portal at
    /// any other angle matches none of them and does not move the box.
    /// </summary>
    Quaternion toUp = Quaternion.Euler(new Vector3(0,0,90));
    Quaternion toLeft = Quaternion.Euler(new Vector3(0,0,180));
    Quaternion toRight = Quaternion.Euler(new Vector3(0,0,0));
    Quaternion toDown = Quaternion.Euler(new Vector3(0,0,-90));

    Quaternion boxRotation = Quaternion.Euler(Vector3.zero);

    // Use this for initialization
    void Start()
    {
        player = GameObject.Find("CharacterRobotBoy");
    }

	// Update is called once per frame
	void Update () {

        // Resets the rotation to identity every frame, which undoes any spin the physics gave the
        // box.
        gameObject.transform.rotation = boxRotation;

        isCharacterOnLaser = player.GetComponent<CharacterTransform>().getLaserBoolChar();
	}


    public bool getLaserBoolBox()
    {
        return boxOnLaser;
    }

    public void setOrangeTransform(GameObject orange)
    {
        orangePortalPosition = orange;
    }

    public void setBlueTransform(GameObject blue)
    {
        bluePortalPosition = blue;
    }
    /// <summary>
    /// Touching the UstDuvar-tagged object shuts the laser and marks the box as on it. Touching
    /// anything else except the Player clears that mark and reopens the laser, unless the character
    /// is on it too. The laser only reopens when neither the box nor the character holds it.
    /// </summary>
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "UstDuvar")
        {
            laserCreator = GameObject.Find("LaserCreator");

            if(laserCreator != null)
                laserCreator.GetComponent<LaserCreatorScript>().laserShutDown();

            boxOnLaser = true;
            // Returning here stops the block below from reopening the laser in the same contact.
            return;
        }

        // Contacts with the player leave both the flag and the laser as they are.
        if (other.gameObject.tag != "Player")
        {
            boxOnLaser = false;

            if (!isCharacterOnLaser)
            {
                laserCreator = GameObject.Find("LaserCreator");

                if(laserCreator != null)
                    laserCreator.GetComponent<LaserCreatorScript>().laserOpen();
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "BluePortal" && orangePortalPosition.activeInHierarchy)                          //mavi
        {
            if(orangePortalPosition.transform.rotation == toUp)
            {
                transform.position = orangePortalPosition.transform.position + new Vector3(0,0.5f,0);

                // A fast sideways entry becomes upward speed: velocity (-7, 2) gives (0, 7). A
                // slower entry falling slower than 10 is launched at (0, 10), so (2, -3) gives (0,
                // 10). A faster fall is mirrored, so (1, -12) gives (-1, 12).
                if (transform.rigidbody2D.velocity.x < -5 || transform.rigidbody2D.velocity.x > 5)
                {
                    transform.rigidbody2D.velocity = new Vector3(0, Mathf.Abs(transform.rigidbody2D.velocity.x), 0);
                }
                
                else if (transform.rigidbody2D.velocity.y > -10)
                {
                    gameObject.rigidbody2D.velocity = new Vector3(0, 10, 0);
                }
                else
                {
                    gameObject.rigidbody2D.velocity *= -1;
                }

            }

            if (orangePortalPosition.transform.rotation == toDown)
            {
                transform.position = orangePortalPosition.transform.position + new Vector3(0, -0.5f, 0);

                if (transform.rigidbody2D.velocity.y > -3)
                {
                    transform.rigidbody2D.velocity = new Vector3(0, -5, 0);
                }
            }

            if (orangePortalPosition.transform.rotation == toLeft)
            {
                transform.position = orangePortalPosition.transform.position + new Vector3(-0.5f,0,0);

                // A fall faster than 5 turns into leftward speed, so (0, -8) gives (-8, 1). A
                // slower fall gets a fixed hop of (-0.6, 0.75).
                if (gameObject.rigidbody2D.velocity.y < -5)
                {
                    gameObject.rigidbody2D.velocity = new Vector3(gameObject.rigidbody2D.velocity.y, 1, 0);
                }

                else if (gameObject.rigidbody2D.velocity.y > -4.99f)
                {
                    gameObject.rigidbody2D.velocity = new Vector3(-0.6f, 0.75f, 0);
                }
            }


            if (orangePortalPosition.transform.rotation == toRight)
            {
                transform.position = orangePortalPosition.transform.position + new Vector3(0.5f, 0, 0);

                if (gameObject.rigidbody2D.velocity.y < -5)
                {
                    // The fall speed is negated so the box moves right: (0, -8) gives (8, 1).
                    gameObject.rigidbody2D.velocity = new Vector3(-gameObject.rigidbody2D.velocity.y, 1, 0);
                }

                else if (gameObject.rigidbody2D.velocity.y > -4.99f)
                {
                    gameObject.rigidbody2D.velocity = new Vector3(0.6f, 0.75f, 0);
                }
            }

        }

        // Mirrors the blue-entry branch with the portals swapped; the only difference is the
        // sideways threshold for an upward exit, which is 10 here instead of 5.
        if (other.gameObject.tag == "OrangePortal" && bluePortalPosition.activeInHierarchy)                     //turuncu
        {
            if (bluePortalPosition.transform.rotation == toUp)
            {
                transform.position = bluePortalPosition.transform.position + new Vector3(0, 0.5f, 0);

                if (transform.rigidbody2D.velocity.x < -10 || transform.rigidbody2D.velocity.x > 10)
                {
                    transform.rigidbody2D.velocity = new Vector3(0, Mathf.Abs(transform.rigidbody2D.velocity.x), 0);
                }

                else if (transform.rigidbody2D.velocity.y > -10)
                {
                    gameObject.rigidbody2D.velocity = new Vector3(0, 10, 0);
                }
                else
                {
                    gameObject.rigidbody2D.velocity *= -1;
                }

            }

            if (bluePortalPosition.transform.rotation == toDown)
            {
                transform.position = bluePortalPosition.transform.position + new Vector3(0, -0.5f, 0);

                if (transform.rigidbody2D.velocity.y > -3)
                {
                    transform.rigidbody2D.velocity = new Vector3(0, -5, 0);
                }
            }

            if (bluePortalPosition.transform.rotation == toLeft)
            {
                transform.position = bluePortalPosition.transform.position + new Vector3(-0.5f, 0, 0);

                if (gameObject.rigidbody2D.velocity.y < -5)
                {
                    gameObject.rigidbody2D.velocity = new Vector3(gameObject.rigidbody2D.velocity.y, 1, 0);
                }

                else if (gameObject.rigidbody2D.velocity.y > -4.99f)
                {
                    gameObject.rigidbody2D.velocity = new Vector3(-0.6f, 0.75f, 0);
                }
            }


            if (bluePortalPosition.transform.rotation == toRight)
            {
                transform.position = bluePortalPosition.transform.position + new Vector3(0.5f, 0, 0);

                if (gameObject.rigidbody2D.velocity.y < -5)
                {
                    gameObject.rigidbody2D.velocity = new Vector3(-gameObject.rigidbody2D.velocity.y, 1, 0);
                }

                else if (gameObject.rigidbody2D.velocity.y > -5)
                {
                    gameObject.rigidbody2D.velocity = new Vector3(0.6f, 0.75f, 0);
                }
            }
        }

    }
}
