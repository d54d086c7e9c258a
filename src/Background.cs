/*
 * Remembers the renderer's starting colour on Awake so resetColor can put it back later.
 */
using UnityEngine;

public class Background : MonoBehaviour
{
    Color startColor;

    void Awake()
    {
        startColor = GetComponent<Renderer>().material.color;
    }

    public void resetColor()
    {
        GetComponent<Renderer>().material.color = startColor;
    }
}
