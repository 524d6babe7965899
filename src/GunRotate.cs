/*
 * Update turns the gun toward the mouse while the cursor is above world y -3.9 and tells
 * ScriptLaser whether aiming is on. fireOrange and fireBlue spawn disks at the gun's position and
 * rotation, and the disks fetch the portals through the getters.
 */
using UnityEngine;

/// <summary>
/// Aims at the mouse and spawns disks. Only the instance tagged Player creates the two portals,
/// hidden and parked far off until a disk places them, and drives the aim laser.
/// </summary>
public class GunRotate : MonoBehaviour
{

    public GameObject DiskPrefab;
    private GameObject Disk;

    public GameObject blueDiskPrefab;
    private GameObject blueDisk;

    public GameObject orangePortalPrefab;
    private GameObject orangePortal;

    public GameObject bluePortalPrefab;
    private GameObject bluePortal;

    private GameObject laser;
    private ScriptLaser laserObj;


    // Use this for initialization
    void Start()
    {
        if (gameObject.tag == "Player")
        {
            orangePortal = (GameObject)Instantiate(orangePortalPrefab, new Vector3(50, 50, 50), Quaternion.identity);
            orangePortal.SetActive(false);

            bluePortal = (GameObject)Instantiate(bluePortalPrefab, new Vector3(60, 60, 60), Quaternion.identity);
            bluePortal.SetActive(false);

            laser = GameObject.Find("Laser");
            laserObj = laser.GetComponent<ScriptLaser>();
        }


    }

    public void fireOrange()
    {
        Disk = (GameObject)Instantiate(DiskPrefab, transform.position, transform.rotation);
        // Cross(p, p + (6,0,0)) reduces to (0, 6z, -6y), and only its x and y reach the 2D body,
        // so the impulse is (0, 600z); at z = -1 that is (0, -600).
        Disk.rigidbody2D.AddForce(Vector3.Cross(transform.position, transform.position + new Vector3(6, 0, 0)) * 100, ForceMode2D.Impulse);
    }

    public void fireBlue()
    {
        blueDisk = (GameObject)Instantiate(blueDiskPrefab, transform.position, transform.rotation);
        // The same vector scaled by 5 instead of 100, so z = -1 gives (0, -30).
        blueDisk.rigidbody2D.AddForce(Vector3.Cross(transform.position, transform.position + new Vector3(6, 0, 0)) * 5, ForceMode2D.Impulse);
    }

    public void FlipGun() {

        Vector3 tempScale = transform.localScale;
        // Negating the y scale mirrors the gun vertically; a second call restores it.
        tempScale.y *= -1;
        transform.localScale = tempScale;
        
    }

    void Update() 
    {
        Vector3 mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        if (mouse.y > -3.9f)
        {
            if (laserObj != null)
                laserObj.setMouseBool(true);

            transform.rotation = Quaternion.LookRotation(transform.position - mouse, Vector3.forward);
            // Only the z angle is kept, which holds the gun flat in the 2D plane after
            // LookRotation.
            transform.eulerAngles = new Vector3(0, 0, transform.eulerAngles.z);
        }

        else
        {
            if (laserObj != null)
                laserObj.setMouseBool(false);
        }
    }

    public GameObject getOrangePortal()
    {
        return orangePortal;
    }

    public GameObject getBluePortal()
    {
        return bluePortal;
    }
}
