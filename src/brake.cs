/*
 * Brakes both wheels while this GUI element is held by touch or mouse. Once the biker has nearly
 * stopped, the back wheel switches to reverse torque.
 */
using System;
using UnityEngine;

[Serializable]
public class brake : MonoBehaviour
{
	public WheelCollider backWheel;

	public WheelCollider frontWheel;

	public GameObject biker;

	private bool braked;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Half the speed below 0.2 (speed under 0.4) ends braking: the brakes are released and the
		// back wheel starts reversing.
		if (braked && biker.rigidbody.velocity.magnitude / 2 < 0.2f)
		{
			backWheel.motorTorque = -90;
			backWheel.brakeTorque = 0;
			frontWheel.brakeTorque = 0;
			braked = false;
		}
		for (int i = 0; i < Input.touchCount; i++)
		{
			if (Input.GetTouch(i).phase == TouchPhase.Began && guiTexture.HitTest(Input.GetTouch(i).position))
			{
				OnMouseDown();
				continue;
			}
			if (Input.GetTouch(i).phase == TouchPhase.Ended && guiTexture.HitTest(Input.GetTouch(i).position))
			{
				OnMouseUp();
			}
		}
	}

	public virtual void OnMouseDown()
	{
		print("go brake");
		// Above speed 0.4 both wheels brake at 300; at lower speed the press starts reversing
		// straight away.
		if (biker.rigidbody.velocity.magnitude / 2 > 0.2f)
		{
			backWheel.brakeTorque = 300;
			frontWheel.brakeTorque = 300;
			braked = true;
		}
		else
		{
			backWheel.motorTorque = -90;
		}
	}

	public virtual void OnMouseUp()
	{
		braked = false;
		// Releasing clears motor torque and both brakes.
		backWheel.motorTorque = 0;
		backWheel.brakeTorque = 0;
		frontWheel.brakeTorque = 0;
	}

	public virtual void Main()
	{
	}
}
