/*
 * Holds game-wide state in static fields that the menu and level scripts read and write. On start,
 * it loads saved level progress from PlayerPrefs. On wake, which Unity runs before Start, it
 * applies fixed render and physics settings.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class world : MonoBehaviour
{

    [NonSerialized]
    public static bool finished;
    [NonSerialized]
    public static int enemies;
    [NonSerialized]
    public static bool enemiesd;
    private bool failed;

    public world()
    {
    }

    [NonSerialized]
    public static string newlevel = "level1";
    [NonSerialized]
    public static int levelsgehaald = 1;
    /// <summary>
    /// nextlevel increments this number and appends it to "level" to build world.newlevel.
    /// </summary>
    [NonSerialized]
    public static int curlevel = 1;

    public virtual void Start()
    {
        // Statics outlive scene loads, so finished must be cleared each time a scene using this
        // script starts.
        finished = false;
        // GetInt returns 0 for a missing key, so on a first run the check below stores 1.
        levelsgehaald = UnityEngine.PlayerPrefs.GetInt("levelsgehaald");
        if (levelsgehaald < 1)
        {
            levelsgehaald = 1;
            UnityEngine.PlayerPrefs.SetInt("levelsgehaald", levelsgehaald);
        }
    }

    public virtual void Update()
    {
    }

    public virtual void Awake()
    {
        AdjustRenderSettings();
        AdjustPhysicsSettings();
    }

    public virtual void AdjustRenderSettings()
    {
        UnityEngine.Debug.Log("adjust rendersettings");
        // A value of 0 keeps textures at full resolution.
        UnityEngine.QualitySettings.masterTextureLimit = 0;
        UnityEngine.Application.targetFrameRate = 45;
        UnityEngine.QualitySettings.pixelLightCount = 0;
        UnityEngine.QualitySettings.anisotropicFiltering = UnityEngine.AnisotropicFiltering.Enable;
        UnityEngine.QualitySettings.antiAliasing = 0;
        UnityEngine.RenderSettings.fog = false;
    }

    public virtual void AdjustPhysicsSettings()
    {
        // A 0.02 second step gives 50 physics updates per second.
        UnityEngine.Time.fixedDeltaTime = 0.02f;
    }
}
