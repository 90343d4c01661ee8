/*
 * Rotates this object about its local z axis to follow the attached wheel collider's speed.
 */
using System;
using UnityEngine;

[Serializable]
public class WheelSpin : MonoBehaviour
{

    public UnityEngine.WheelCollider attachwheel;

    public WheelSpin()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // For example, 60 rpm gives 360 degrees per second, which is then scaled by the frame
        // time.
        this.transform.Rotate(0, 0, attachwheel.rpm / 60 * 360 * UnityEngine.Time.deltaTime);
    }
}
