/*
 * Opens the level selection scene when this GUI element is touched or clicked, and stores that
 * scene name in world.newlevel.
 */
using System;
using UnityEngine;

[Serializable]
public class playgame : MonoBehaviour
{

    private UnityEngine.Component comp;

    public playgame()
    {
    }

    public virtual void Update()
    {
        // Only touches that begin this frame inside the GUI texture count, so a held finger
        // triggers once.
        for (int x = 0; x < UnityEngine.Input.touchCount; x++)
            if (UnityEngine.Input.GetTouch(x).phase == UnityEngine.TouchPhase.Began)
                if (this.guiTexture.HitTest(UnityEngine.Input.GetTouch(x).position))
                {
                    world.newlevel = "selectlevel";
                    UnityEngine.Application.LoadLevel("selectlevel");
                }
    }

    public virtual void OnMouseDown()
    {
        world.newlevel = "selectlevel";
        UnityEngine.Application.LoadLevel("selectlevel");
    }
}
