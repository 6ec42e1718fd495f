// Replacement for the community HSB colour helper the scripts name: a colour as hue, saturation,
// brightness and alpha (each 0 to 1), with real conversion to and from RGB. Written from its callers.
using System;
using UnityEngine;

public struct HSBColor
{
    public float h, s, b, a;

    public HSBColor(float h, float s, float b, float a)
    {
        this.h = h;
        this.s = s;
        this.b = b;
        this.a = a;
    }

    public HSBColor(Color color)
    {
        this = FromColor(color);
    }

    public static HSBColor FromColor(Color color)
    {
        float max = Math.Max(color.r, Math.Max(color.g, color.b)), min = Math.Min(color.r, Math.Min(color.g, color.b)), range = max - min;
        float hue = 0;
        if (range > 0)
        {
            if (max == color.r) hue = (color.g - color.b) / range;
            else if (max == color.g) hue = 2 + (color.b - color.r) / range;
            else hue = 4 + (color.r - color.g) / range;
            hue /= 6;
            if (hue < 0) hue += 1;
        }
        return new HSBColor(hue, max > 0 ? range / max : 0, max, color.a);
    }

    public Color ToColor()
    {
        float sector = (h - (float)Math.Floor(h)) * 6, f = sector - (float)Math.Floor(sector);
        float p = b * (1 - s), q = b * (1 - s * f), t = b * (1 - s * (1 - f));
        switch ((int)(float)Math.Floor(sector) % 6)
        {
            case 0: return new Color(b, t, p, a);
            case 1: return new Color(q, b, p, a);
            case 2: return new Color(p, b, t, a);
            case 3: return new Color(p, q, b, a);
            case 4: return new Color(t, p, b, a);
            default: return new Color(b, p, q, a);
        }
    }

    public static HSBColor Lerp(HSBColor from, HSBColor to, float t)
    {
        return new HSBColor(Mathf.Lerp(from.h, to.h, t), Mathf.Lerp(from.s, to.s, t), Mathf.Lerp(from.b, to.b, t), Mathf.Lerp(from.a, to.a, t));
    }
}
