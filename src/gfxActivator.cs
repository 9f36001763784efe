using UnityEngine;
using System.Collections;

/// <summary>
/// Sits in the game scene and, when the scene loads, copies the saved visual-effects setting into
/// gfxActiveFlag: 1 while "gfxEnabled" is 1, otherwise 0.
/// </summary>
public class gfxActivator : MonoBehaviour
{
    public static int gfxActiveFlag = 0;

    void Awake()
    {
        if (PlayerPrefs.GetInt("gfxEnabled") == 1)
        {
            gfxActiveFlag = 1;
        }
        else
        {
            gfxActiveFlag = 0;
        }
    }
}
