/*
 * Acts as a trigger. When an object named "biker" enters, it switches this sprite to its
 * "powerdown" frame and spawns the balk prefab at balkpositie's position.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class powersbutton : MonoBehaviour
{

    public UnityEngine.AudioClip sndbalk;
    public UnityEngine.GameObject balk;
    public UnityEngine.GameObject balkpositie;

    public powersbutton()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        UnityEngine.MonoBehaviour.print(RuntimeServices.op_Addition("trigger enter", other.gameObject.name));
        // Matching is by exact object name, and each entry spawns another copy.
        if (other.gameObject.name == "biker")
        {
            tk2dSprite spr = (tk2dSprite)this.GetComponent(typeof(tk2dSprite));
            spr.spriteId = spr.GetSpriteIdByName("powerdown");
            // The copy gets balkpositie's position but no rotation.
            UnityEngine.Object.Instantiate(balk, new UnityEngine.Vector3(balkpositie.transform.position.x, balkpositie.transform.position.y, balkpositie.transform.position.z), UnityEngine.Quaternion.identity);
        }
    }
}
