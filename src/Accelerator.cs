/*
 * Throttle for a bike driven by touches on this object's GUI texture: pressing frees both brakes
 * and gives the back wheel 300 motor torque, Update lowers it to 120 once half the biker's speed
 * passes 3.1, and releasing sets it to zero.
 */
using UnityEngine;

[System.Serializable]
public class Accelerator : MonoBehaviour 
{
	public WheelCollider backWheel;
	public WheelCollider frontWheel;
	public GameObject biker;
	
	bool gased;
	
	// Use this for initialization
	public void Start () 
	{	
		
	}
	
	// Update is called once per frame
	public void Update () 
	{
		if(gased) print(biker.rigidbody.velocity.magnitude/2);
		// A speed of 7 gives 3.5, above 3.1, so the 300 torque drops to 120 and gased clears, so
		// this runs once per press.
		if(gased && (biker.rigidbody.velocity.magnitude/2 > 3.1f))
		{
			backWheel.motorTorque = 120;
			gased = false;
	    }
		
		for (var i = 0; i < Input.touchCount; ++i) 
		{
			if (Input.GetTouch(i).phase == TouchPhase.Began) 
				if (guiTexture.HitTest (Input.GetTouch(i).position)) 
			{
			    OnMouseDown();
			}
			if (Input.GetTouch(i).phase == TouchPhase.Ended)
				if (guiTexture.HitTest (Input.GetTouch(i).position)) OnMouseUp();
		}
	}
	public void OnMouseDown()
	{
		print("go");
		gased = true;
		backWheel.brakeTorque = 0;
	    frontWheel.brakeTorque = 0;
	    backWheel.motorTorque = 300;
	}
	public void OnMouseUp()
	{
		gased = false;
		backWheel.motorTorque = 0;
	}
}
