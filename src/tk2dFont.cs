using System;
using UnityEngine;

[Serializable]
public class tk2dFontChar
{
    public Vector3 p0; // left, bottom
    public Vector3 p1; // right, top
    public Vector3 uv0; // left, bottom
    public Vector3 uv1; // right, top
    public bool flipped;
    public Vector2[] gradientUv;
    public float advance;
    public int channel;
}

[Serializable]
public class tk2dFontKerning
{
    public int c0;
    public int c1;
    public float amount; // ugly name - "offset" might be better, but it isn't correct either
}
