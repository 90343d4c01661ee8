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
			float x = Input.mousePosition.x;
			float y = Input.mousePosition.y;
			// Only the ray origin's x and y are used, and the prefab is placed at z 0.
			Ray ray = Camera.main.ScreenPointToRay(new Vector3(x, y, (float) 0));
			Transform transform = (Transform) Instantiate(prefab, new Vector3(ray.origin.x, ray.origin.y, (float) 0), Quaternion.identity);
			// Each spawned copy is destroyed five seconds later by KillObject.
			StartCoroutine(KillObject(transform));
		}
		for (int i = 0; i < Input.touchCount; i++)
		{
			if (Input.GetTouch(i).phase == TouchPhase.Began)
			{
				Ray ray2 = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
				Transform transform2 = (Transform) Instantiate(prefab, new Vector3(ray2.origin.x, ray2.origin.y, (float) 0), Quaternion.identity);
				StartCoroutine(KillObject(transform2));
			}
		}
	}

	public virtual IEnumerator KillObject(Transform mObject)
	{
		yield return (object) new WaitForSeconds((float) 5);
		Destroy(mObject.gameObject);
	}

	public virtual void Main()
	{
	}
}
