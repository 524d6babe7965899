using UnityEngine;
using UnityEngine.EventSystems;

public class Touch2 : MonoBehaviour, IPointerDownHandler,IPointerUpHandler {
	
	GameObject canvasObj;
	AxisTouchButton axObj;
	
	// Use this for initialization
	void Start () {
		// Needs an object named "Canvas" with an AxisTouchButton among its children. Both are
		// looked up once, at start.
		canvasObj = GameObject.Find("Canvas");
		axObj = canvasObj.GetComponentInChildren<AxisTouchButton> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
	public void OnPointerDown(PointerEventData data){
	
		// Only a press triggers the jump; a release does nothing.
		axObj.setJumpBool();
	}
	
	public void OnPointerUp(PointerEventData data){
	}
}
