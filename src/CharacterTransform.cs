using UnityEngine;

/// <summary>
/// The character's side of the portals, the counterpart of ActiveBox: it is carried through them,
/// and shuts or reopens the laser depending on what it lands on. The portal scripts push the portal
/// fields in every frame.
/// </summary>
public class CharacterTransform : MonoBehaviour
{
    GameObject orangePortalPosition;
    GameObject bluePortalPosition;
    GameObject laserCreator;
    GameObject activeBox;
    bool isBoxOnLaser;
    bool characterOnLaser;

    Quaternion toUp = Quaternion.Euler(new Vector3(0,0,90));
    Quaternion toLeft = Quaternion.Euler(new Vector3(0,0,180));
    Quaternion toRight = Quaternion.Euler(new Vector3(0,0,0));
    Quaternion toDown = Quaternion.Euler(new Vector3(0,0,-90));

    // Use this for initialization
    void Start()
    {
        // A level may have no box.
        activeBox = GameObject.Find("ActiveBox");
    }

    // Update is called once per frame
    void Update()
    {
        if (activeBox != null)
            isBoxOnLaser = activeBox.GetComponent<ActiveBox>().getLaserBoolBox();
    }

    public bool getLaserBoolChar()
    {
        return characterOnLaser;
    }

    public void setOrangeTransform(GameObject orange)
    {
        orangePortalPosition = orange;
    }

    public void setBlueTransform(GameObject blue)
    {
        bluePortalPosition = blue;
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        // Landing on "UstDuvar" shuts the laser and marks the character as on it.
        if (other.gameObject.tag == "UstDuvar")
        {
            laserCreator = GameObject.Find("LaserCreator");

            if (laserCreator != null)
                laserCreator.GetComponent<LaserCreatorScript>().laserShutDown();

            characterOnLaser = true;
            return;
        }

        // Touching anything but the box clears the mark; the laser reopens only if the box is not
        // on it.
        if (other.gameObject.tag != "ActiveBox")
        {
            characterOnLaser = false;

            if (!isBoxOnLaser)
            {
                laserCreator = GameObject.Find("LaserCreator");

                if (laserCreator != null)
                    laserCreator.GetComponent<LaserCreatorScript>().laserOpen();
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Entering one portal leaves through the other, only while that one is shown.
        if (other.gameObject.tag == "BluePortal" && orangePortalPosition != null && orangePortalPosition.activeInHierarchy)
            leavePortal(orangePortalPosition);

        if (other.gameObject.tag == "OrangePortal" && bluePortalPosition != null && bluePortalPosition.activeInHierarchy)
            leavePortal(bluePortalPosition);
    }

    /// <summary>
    /// Places the character 0.5 units out from the exit along its facing, with the velocity rules of
    /// ActiveBox's blue branch.
    /// </summary>
    void leavePortal(GameObject exit)
    {
        Rigidbody2D body = gameObject.rigidbody2D;

        if (exit.transform.rotation == toUp)
        {
            transform.position = exit.transform.position + new Vector3(0, 0.5f, 0);

            // Horizontal speed above 5 turns upward; a slow fall leaves at 10; a fast one is reversed.
            if (body.velocity.x < -5 || body.velocity.x > 5)
                body.velocity = new Vector3(0, Mathf.Abs(body.velocity.x), 0);
            else if (body.velocity.y > -10)
                body.velocity = new Vector3(0, 10, 0);
            else
                body.velocity *= -1;
        }

        if (exit.transform.rotation == toDown)
        {
            transform.position = exit.transform.position + new Vector3(0, -0.5f, 0);

            if (body.velocity.y > -3)
                body.velocity = new Vector3(0, -5, 0);
        }

        if (exit.transform.rotation == toLeft)
        {
            transform.position = exit.transform.position + new Vector3(-0.5f, 0, 0);

            // A fall faster than 5 becomes sideways speed of that size; otherwise a small push.
            if (body.velocity.y < -5)
                body.velocity = new Vector3(body.velocity.y, 1, 0);
            else if (body.velocity.y > -4.99f)
                body.velocity = new Vector3(-0.6f, 0.75f, 0);
        }

        if (exit.transform.rotation == toRight)
        {
            transform.position = exit.transform.position + new Vector3(0.5f, 0, 0);

            if (body.velocity.y < -5)
                body.velocity = new Vector3(-body.velocity.y, 1, 0);
            else if (body.velocity.y > -4.99f)
                body.velocity = new Vector3(0.6f, 0.75f, 0);
        }
    }
}
