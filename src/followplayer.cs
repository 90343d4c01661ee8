/*
 * Keeps this object 3.2 units above the player at the same x, and moves background at a third of
 * the player's x.
 */
using System;
using UnityEngine;

[Serializable]
public class followplayer : MonoBehaviour
{
	public GameObject Player;

	public GameObject background;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Following stops once the player is at y -6 or below.
		if (!(Player.transform.position.y <= -6))
		{
			transform.position = new Vector3(Player.transform.position.x, Player.transform.position.y + 3.2f, transform.position.z);
			// A player x of 30 puts the background at x 10.
			background.transform.position = new Vector3(Player.transform.position.x / 3, background.transform.position.y, background.transform.position.z);
		}
	}

	public virtual void Main()
	{
	}
}
