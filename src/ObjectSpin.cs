/*
 * Spins the object by a set number of degrees per second around each axis.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectSpin : MonoBehaviour
{
	public float DegreesX;

	public float DegreesY;

	public float DegreesZ;

	public virtual void Start()
	{
		transform.localRotation = Quaternion.identity;
	}

	public virtual void Update()
	{
		// Scaling by deltaTime keeps the rate independent of frame rate; DegreesY 90 gives a
		// quarter turn each second.
		transform.Rotate(DegreesX * Time.deltaTime, DegreesY * Time.deltaTime, DegreesZ * Time.deltaTime);
	}

	public virtual void Main()
	{
	}
}
