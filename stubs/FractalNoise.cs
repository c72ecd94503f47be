// Stand-in for the third-party FractalNoise helper: its own 2D gradient noise, summed over the octaves
// as a hybrid multifractal. Real values: the same input always gives the same value.
using System;

public class FractalNoise
{
    readonly float lacunarity;
    readonly float octaves;
    readonly float[] exponents;

    public FractalNoise(float inH, float inLacunarity, float inOctaves)
    {
        lacunarity = inLacunarity;
        octaves = inOctaves;
        exponents = new float[(int)inOctaves + 1];
        float frequency = 1;
        for (int i = 0; i < exponents.Length; i++)
        {
            exponents[i] = (float)Math.Pow(frequency, -inH);
            frequency *= lacunarity;
        }
    }

    /// <summary>Each octave adds its signal weighted by the octaves below it, so rough parts stay rough and smooth parts smooth.</summary>
    public float HybridMultifractal(float x, float y, float offset)
    {
        float result = (Noise(x, y) + offset) * exponents[0];
        float weight = result;
        int i = 1;
        for (; weight > 0.001f && i < (int)octaves; i++)
        {
            x *= lacunarity;
            y *= lacunarity;
            weight = Math.Min(weight, 1);
            float signal = (Noise(x, y) + offset) * exponents[i];
            result += weight * signal;
            weight *= signal;
        }
        float remainder = octaves - (int)octaves;
        if (remainder > 0)
            result += remainder * Noise(x * lacunarity, y * lacunarity) * exponents[i];
        return result;
    }

    /// <summary>Gradient noise on the integer lattice: each corner's gradient comes from a hash of its coordinates.</summary>
    static float Noise(float x, float y)
    {
        int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
        float fx = x - x0, fy = y - y0;
        float u = Fade(fx);
        float bottom = Lerp(Corner(x0, y0, fx, fy), Corner(x0 + 1, y0, fx - 1, fy), u);
        float top = Lerp(Corner(x0, y0 + 1, fx, fy - 1), Corner(x0 + 1, y0 + 1, fx - 1, fy - 1), u);
        return Lerp(bottom, top, Fade(fy));
    }

    static float Corner(int ix, int iy, float dx, float dy)
    {
        uint h = (uint)(ix * 374761393 + iy * 668265263);
        h = (h ^ (h >> 13)) * 1274126177;
        double angle = (h ^ (h >> 16)) / (double)uint.MaxValue * 2 * Math.PI;
        return (float)(Math.Cos(angle) * dx + Math.Sin(angle) * dy);
    }

    static float Fade(float t)
    {
        return t * t * t * (t * (t * 6 - 15) + 10);
    }

    static float Lerp(float a, float b, float t)
    {
        return a + (b - a) * t;
    }
}
