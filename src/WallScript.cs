using UnityEngine;
public class WallScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Applies the push 3 seconds after Start.
		Invoke("KuvvetEkle",3);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void KuvvetEkle()
	{
		// Sets a fixed horizontal speed of 150 rather than adding a force.
		gameObject.rigidbody2D.velocity = new Vector3 (150, 0, 0);
	}


}
