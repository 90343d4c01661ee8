/*
 * Spawns a copy of prefab wherever the mouse is clicked or a touch begins, at the ray origin's x
 * and y with z 0. Each copy is removed five seconds later by its own coroutine.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class InstantiatePrefab : MonoBehaviour
{
	public Transform prefab;

	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
			Transform copy = (Transform) Instantiate(prefab, new Vector3(ray.origin.x, ray.origin.y, 0), Quaternion.identity);
			StartCoroutine(KillObject(copy));
		}
		// Every touch that began this frame spawns its own copy, so a multi-finger tap creates
		// several.
		for (int i = 0; i < Input.touchCount; i++)
		{
			if (Input.GetTouch(i).phase == TouchPhase.Began)
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
				Transform copy = (Transform) Instantiate(prefab, new Vector3(ray.origin.x, ray.origin.y, 0), Quaternion.identity);
				StartCoroutine(KillObject(copy));
			}
		}
	}

	public virtual IEnumerator KillObject(Transform mObject)
	{
		yield return new WaitForSeconds(5);
		Destroy(mObject.gameObject);
	}

	public virtual void Main()
	{
	}
}
