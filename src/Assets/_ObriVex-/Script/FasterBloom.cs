/*
 * Applies a two-pass bloom to the camera image. Pass 0 renders the source into a half-size
 * temporary texture using the colour, intensity and mask. Pass 1 combines that texture with the
 * source into the destination, and without a shader the image is copied unchanged.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FasterBloom : PostEffectBase
{
    public Texture2D mask;
    public Color mainColor = new Color(1, 1, 1, 0);

    [Range(0.0f, 1.0f)]
    public float intensity = 0.1f;

    void OnEnable()
    {
        shader = Shader.Find("Custom/Other/FasterBloom");
    }

    void OnRenderImage(RenderTexture sourceTex, RenderTexture destTex)
    {
        if (shader != null)
        {
            // Halving the size means a 1920x1080 source gives a 960x540 bloom buffer.
            int tw = sourceTex.width / 2;
            int th = sourceTex.height / 2;

            RenderTexture rt = RenderTexture.GetTemporary(tw, th);

            material.SetColor("_Color", mainColor);
            material.SetFloat("_Intensity", intensity);
            material.SetTexture("_Mask", mask);

            Graphics.Blit(sourceTex, rt, material, 0);

            material.SetTexture("_BloomTex", rt);

            Graphics.Blit(sourceTex, destTex, material, 1);

            RenderTexture.ReleaseTemporary(rt);
        }
        else
        {
            Graphics.Blit(sourceTex, destTex);
        }
    }
}
