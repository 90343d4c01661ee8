/*
 * Handles the biker's crash, coin pickups and the level finish. Update watches for a fall, and
 * OnTriggerEnter reacts to the tag of what this collider touches. Both crash paths play deadSound,
 * spawn the smoke effect, move the "levelfailed" object to the camera's x and then destroy biker.
 * Finishing moves "levelcomplete" the same way after a two-second pause.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class dead : MonoBehaviour
{
	private bool crashed;

	public GameObject biker;

	public GameObject CFXM_SmokeExplosionAlt;

	public GameObject CFXM_coinpicked;

	public GameObject CFXM_finish;

	public AudioClip gemSound;

	public AudioClip deadSound;

	public AudioClip finishSound;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Falling below y -20 counts as a crash. The flag crashed makes crash handling run only once and
		// is shared with the terrain branch below.
		if (!crashed && biker.transform.position.y < -20)
		{
			crashed = true;
			AudioSource.PlayClipAtPoint(deadSound, Camera.main.transform.position);
			Instantiate(CFXM_SmokeExplosionAlt, new Vector3(transform.position.x, transform.position.y, transform.position.z - 1.5f), Quaternion.identity);
			GameObject menu = GameObject.Find("levelfailed");
			Vector3 position = menu.transform.position;
			position.x = Camera.main.transform.position.x;
			menu.transform.position = position;
			Destroy(biker);
		}
	}

	/// <summary>
	/// Returning IEnumerator lets Unity run this handler as a coroutine, so each wait delays only
	/// this handler's later steps.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		print(RuntimeServices.op_Addition("test", other.gameObject.tag));
		if (other.gameObject.tag == "Finish")
		{
			// The effect is spawned 0.3 to the right of the touched object and 1.5 less on z than
			// this object.
			Instantiate(CFXM_finish, new Vector3(other.gameObject.transform.position.x + 0.3f, other.gameObject.transform.position.y, transform.position.z - 1.5f), Quaternion.identity);
			AudioSource.PlayClipAtPoint(finishSound, Camera.main.transform.position);
			yield return new WaitForSeconds(2);
			// Progress advances only when the finished level is the furthest one reached;
			// replaying an earlier level leaves the count unchanged.
			if (world.curlevel == world.levelsgehaald)
			{
				world.levelsgehaald++;
				// Stored in PlayerPrefs so the count survives a restart.
				PlayerPrefs.SetInt("levelsgehaald", world.levelsgehaald);
				Debug.Log(RuntimeServices.op_Addition("new level !", world.levelsgehaald));
			}
			GameObject menu = GameObject.Find("levelcomplete");
			Vector3 position = menu.transform.position;
			position.x = Camera.main.transform.position.x;
			menu.transform.position = position;
		}
		else if (other.gameObject.tag == "coin")
		{
			Instantiate(CFXM_coinpicked, new Vector3(other.gameObject.transform.position.x + 0.3f, other.gameObject.transform.position.y, transform.position.z - 1.5f), Quaternion.identity);
			AudioSource.PlayClipAtPoint(gemSound, Camera.main.transform.position);
			Destroy(other.gameObject);
		}
		else if (other.gameObject.tag == "terrain" && !crashed)
		{
			// Set before the wait so further terrain contacts during the half second don't start a
			// second crash.
			crashed = true;
			AudioSource.PlayClipAtPoint(deadSound, Camera.main.transform.position);
			Instantiate(CFXM_SmokeExplosionAlt, new Vector3(transform.position.x, transform.position.y, transform.position.z - 1.5f), Quaternion.identity);
			yield return new WaitForSeconds(0.5f);
			GameObject menu = GameObject.Find("levelfailed");
			Vector3 position = menu.transform.position;
			position.x = Camera.main.transform.position.x;
			menu.transform.position = position;
			Destroy(biker);
		}
	}

	public virtual void Main()
	{
	}
}
