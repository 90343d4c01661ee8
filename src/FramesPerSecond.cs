/*
 * Shows a frame rate in the attached GUIText, averaged over each updateInterval seconds and
 * printed with two decimals.
 */
using System;
using UnityEngine;

[Serializable]
public class FramesPerSecond : MonoBehaviour
{
	public float updateInterval;

	private float accum;

	private int frames;

	private float timeleft;

	public FramesPerSecond()
	{
		updateInterval = 0.5f;
	}

	public virtual void Start()
	{
		if (!guiText)
		{
			print("FramesPerSecond needs a GUIText component!");
			enabled = false;
		}
		else
		{
			timeleft = updateInterval;
		}
	}

	public virtual void Update()
	{
		timeleft -= Time.deltaTime;
		// Adds this frame's instantaneous rate. At deltaTime 0.02 and timeScale 1 that is 50, and
		// the mean of these values is what gets shown.
		accum += Time.timeScale / Time.deltaTime;
		frames++;
		if (!(timeleft > 0))
		{
			guiText.text = (accum / frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0;
			frames = 0;
		}
	}

	public virtual void Main()
	{
	}
}
