// Stand-in for the light-shafts image effect (see README): drawing is a renderer's part, so it only
// holds the brightness that the scripts turn down.
using UnityEngine;

public class LightShafts : MonoBehaviour
{
    public float m_Brightness = 1;
}
