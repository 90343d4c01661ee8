using System;
using UnityEngine;

[Serializable]
public class Bubbles : MonoBehaviour
{
	public Transform Bubbles1;

	public Transform Bubbles2;

	public bool CollidedBefore;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Runs once, on the first frame the object is below y 0. CollidedBefore stops later frames
		// from spawning more bubbles.
		if (!CollidedBefore && transform.position.y < (float) 0)
		{
			Instantiate(Bubbles1, new Vector3(transform.position.x, transform.position.y, (float) (-2)), Quaternion.identity);
			Transform bubbles = null;
			bubbles = (Transform) Instantiate(Bubbles2, this.transform.position, Quaternion.identity);
			float z = bubbles.position.z - 2;
			Vector3 position = bubbles.position;
			position.z = z;
			bubbles.position = position;
			bubbles.parent = this.transform;
			CollidedBefore = true;
		}
	}

	public virtual void Main()
	{
	}
}
