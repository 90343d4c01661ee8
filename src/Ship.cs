/*
 * Moves the object along x by Speed each frame and wraps it when it passes StartX.
 */
using System;
using UnityEngine;

[Serializable]
public class Ship : MonoBehaviour
{
	public float Speed;

	public float EndX;

	public float StartX;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		Vector3 position = transform.position;
		position.x += Speed;
		transform.position = position;
		// Below StartX the object reappears at EndX + 5, so with EndX 10 it jumps to x 15.
		if (transform.position.x < StartX)
		{
			Vector3 position2 = transform.position;
			position2.x = EndX + 5;
			transform.position = position2;
		}
	}

	public virtual void Main()
	{
	}
}
