/*
 * Spawns two bubble effects the first time this object drops below y 0: one stays where it was
 * spawned, and one is parented to the object so it travels with it.
 */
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
		if (!CollidedBefore && transform.position.y < 0)
		{
			Instantiate(Bubbles1, new Vector3(transform.position.x, transform.position.y, -2), Quaternion.identity);
			Transform bubbles = (Transform) Instantiate(Bubbles2, this.transform.position, Quaternion.identity);
			Vector3 position = bubbles.position;
			position.z -= 2;
			bubbles.position = position;
			bubbles.parent = this.transform;
			// Set after spawning so the splash happens only once per object.
			CollidedBefore = true;
		}
	}

	public virtual void Main()
	{
	}
}
