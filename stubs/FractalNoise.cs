// Replacement for the fractal noise helper (see README): sums of Perlin octaves, after the textbook
// algorithms.
using System;

public class FractalNoise
{
    Perlin noise = new Perlin();
    float[] weights;
    float lacunarity, octaves;

    // Octave i has frequency lacunarity^i and weight lacunarity^(-i*H).
    public FractalNoise(float H, float lacunarity, float octaves)
    {
        this.lacunarity = lacunarity;
        this.octaves = octaves;
        weights = new float[(int)octaves + 1];
        for (int i = 0; i < weights.Length; i++)
        {
            weights[i] = MathF.Pow(lacunarity, -i * H);
        }
    }

    // The textbook hybrid multifractal: each octave counts as much as the ones before it allow,
    // and a fractional last octave counts in part.
    public float HybridMultifractal(float x, float y, float offset)
    {
        float result = (noise.Noise(x, y, 0) + offset) * weights[0];
        float weight = result;
        x *= lacunarity;
        y *= lacunarity;
        int i;
        for (i = 1; weight > 0.001f && i < (int)octaves; i++)
        {
            float signal = (noise.Noise(x, y, 0) + offset) * weights[i];
            result += MathF.Min(weight, 1) * signal;
            weight = MathF.Min(weight, 1) * signal;
            x *= lacunarity;
            y *= lacunarity;
        }
        float remainder = octaves - (int)octaves;
        return result + remainder * noise.Noise(x, y, 0) * weights[i];
    }
}
