/*
 * Moves to the next numbered level on a touch or click. It increments world.curlevel, builds the
 * scene name from it into world.newlevel, and opens the "loading" scene.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class nextlevel : MonoBehaviour
{

    private UnityEngine.Component comp;

    public nextlevel()
    {
    }

    public virtual void Update()
    {
        for (int x = 0; x < UnityEngine.Input.touchCount; x++)
            if (UnityEngine.Input.GetTouch(x).phase == UnityEngine.TouchPhase.Began)
                if (this.guiTexture.HitTest(UnityEngine.Input.GetTouch(x).position))
                {
                    // The counter is raised before the name is built, so the name uses the new
                    // number.
                    world.curlevel++;
                    // For example, curlevel 3 becomes "level4" after the increment and then the
                    // string "level4".
                    world.newlevel = RuntimeServices.op_Addition("level", world.curlevel);
                    UnityEngine.Application.LoadLevel("loading");
                }
    }

    public virtual void OnMouseDown()
    {
        // A touch is counted in Update; the click a device makes from the same touch is not counted again.
        if (UnityEngine.Input.touchCount > 0)
            return;
        world.curlevel++;
        world.newlevel = RuntimeServices.op_Addition("level", world.curlevel);
        UnityEngine.Application.LoadLevel("loading");
    }
}
