/*
 * Gives time-driven smooth random values from one shared FractalNoise, which is created on first
 * use with fixed parameters.
 */
using UnityEngine;

public class SmoothRandom
{
    static FractalNoise s_Noise;

    public static Vector3 GetVector3(float speed)
    {
        float t = Time.time * 0.01f * speed;
        return new Vector3(Get().HybridMultifractal(t, 15.73F, 0.58F),
                           Get().HybridMultifractal(t, 63.94F, 0.58F),
                           Get().HybridMultifractal(t, 0.2F, 0.58F));
    }

    public static float Get(float speed)
    {
        float t = Time.time * 0.01f * speed;
        // Time is scaled by 0.01 twice here, so at speed 1 and Time.time 100 the noise is sampled
        // at 0.01.
        return Get().HybridMultifractal(t * 0.01F, 15.7F, 0.65F);
    }

    static FractalNoise Get()
    {
        if (s_Noise == null)
        {
            s_Noise = new FractalNoise(1.27F, 2.04F, 8.36F);
        }
        return s_Noise;
    }
}
