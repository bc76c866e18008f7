/*
 * Base for image effects: it builds a hidden, unsaved material from the shader on first use,
 * disables the component in Start when image effects or the shader are unsupported, and destroys
 * the material in OnDisable so the next access rebuilds it.
 */
using UnityEngine;

public class PostEffectBase : MonoBehaviour
{

    public Shader shader;

    private Material mMaterial;

    protected Material material
    {
        get
        {
            if (mMaterial == null)
            {
                mMaterial = new Material(shader);
                mMaterial.hideFlags = HideFlags.HideAndDontSave;
            }
            return mMaterial;
        }
    }

    // Use this for initialization
    protected virtual void Start()
    {
        if (!SystemInfo.supportsImageEffects)
        {
            enabled = false;
            return;
        }

        if (!shader || !shader.isSupported)
        {
            enabled = false;
        }
    }

    protected virtual void OnDisable()
    {
        if (mMaterial)
        {
            DestroyImmediate(mMaterial);
        }
    }
}
