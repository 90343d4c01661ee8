/*
 * Plays a given clip once at the main camera's position through a temporary audio source.
 */
using System;
using UnityEngine;

[Serializable]
public class spiecsound : MonoBehaviour
{
    public spiecsound()
    {
    }

    public virtual void playsound(UnityEngine.AudioClip soundeff)
    {
        UnityEngine.AudioSource.PlayClipAtPoint(soundeff, UnityEngine.Camera.main.transform.position);
    }
}
