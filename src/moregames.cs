/*
 * Opens a store web page when this GUI element is touched or clicked with the mouse.
 */
using System;
using UnityEngine;

[Serializable]
public class moregames : MonoBehaviour
{
    public moregames()
    {
    }

    public virtual void Update()
    {
        // Only touches in their Began phase that land inside the GUI texture count, so a finger
        // held down opens the page once, not every frame.
        for (int x = 0; x < UnityEngine.Input.touchCount; x++)
            if (UnityEngine.Input.GetTouch(x).phase == UnityEngine.TouchPhase.Began)
                if (this.guiTexture.HitTest(UnityEngine.Input.GetTouch(x).position))
                    UnityEngine.Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
    }

    public virtual void OnMouseDown()
    {
        UnityEngine.Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
    }
}
