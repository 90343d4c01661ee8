/*
 * Reloads the current scene in the background when this GUI element is touched or clicked.
 */
using System;
using UnityEngine;

[Serializable]
public class restart : MonoBehaviour
{
    public restart()
    {
    }

    public virtual void Update()
    {
        for (int x = 0; x < UnityEngine.Input.touchCount; x++)
            if (UnityEngine.Input.GetTouch(x).phase == UnityEngine.TouchPhase.Began)
                if (this.guiTexture.HitTest(UnityEngine.Input.GetTouch(x).position))
                {
                    // The scene is chosen by index from loadedLevel. Every new touch that begins
                    // on the element starts another reload.
                    UnityEngine.Application.LoadLevelAsync(UnityEngine.Application.loadedLevel);
                }
    }

    public virtual void OnMouseDown()
    {
        UnityEngine.Application.LoadLevelAsync(UnityEngine.Application.loadedLevel);
    }
}
