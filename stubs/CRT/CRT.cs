// Stand-in for the CRT camera shader effect (CRT): it draws nothing and only holds the values
// that CRTEffect and CRTRandomizer set.
using UnityEngine;

public class CRT : MonoBehaviour
{
    public float NoiseX;
    public float SinNoiseWidth;
    public float SinNoiseScale;
    public float SinNoiseOffset;
    public Vector2 Offset;
}
