/*
 * Bobs the object up and down around its starting height.
 */
using System;
using UnityEngine;

[Serializable]
public class WaveSimulator : MonoBehaviour
{
	public float WaveSpeed;

	public float WaveHeight;

	public float OriginalY;

	public virtual void Start()
	{
		OriginalY = transform.position.y;
	}

	public virtual void FixedUpdate()
	{
		Vector3 position = transform.position;
		// The height stays within OriginalY ± WaveHeight and repeats every 2π / WaveSpeed seconds.
		position.y = OriginalY + (Mathf.Sin(Time.time * WaveSpeed) * WaveHeight);
		transform.position = position;
	}

	public virtual void Main()
	{
	}
}
