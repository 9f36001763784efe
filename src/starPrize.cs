using UnityEngine;
using System.Collections;

/// <summary>
/// Script of the star prize object. GlobalGameManager sets point right after it instantiates the
/// object, and Start shows it signed on the object's TextMesh: "+3" forward, "-3" back.
/// </summary>
public class starPrize : MonoBehaviour
{
    public static int point;

    void Start()
    {
        if (point > 0)
        {
            GetComponent<TextMesh>().text = "+" + point;
        }
        else
        {
            GetComponent<TextMesh>().text = point.ToString();
        }
    }
}
