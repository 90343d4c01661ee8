/*
 * Limits how fast the rigidbody may move downward once it is below WaterLevel.
 */
using System;
using UnityEngine;

[Serializable]
public class SinkSpeed : MonoBehaviour
{
	public float WaterLevel;

	public float MinSinkVelocity;

	public virtual void FixedUpdate()
	{
		// With MinSinkVelocity -1, a y velocity of -3 is raised to -1; slower sinking or rising is
		// left unchanged.
		if (transform.position.y < WaterLevel && transform.rigidbody.velocity.y < MinSinkVelocity)
		{
			Vector3 velocity = transform.rigidbody.velocity;
			velocity.y = MinSinkVelocity;
			transform.rigidbody.velocity = velocity;
		}
	}

	public virtual void Main()
	{
	}
}
