using UnityEngine;

/// <summary>
/// Runs in edit mode so the effect is also visible in the editor.
/// </summary>
[ExecuteInEditMode]
public class CustomImageEffect : MonoBehaviour
{
    /// <summary>
    /// The image effect material
    /// </summary>
    public Material EffectMaterial;



    /// <summary>
    /// Called by camera to apply image effect
    /// </summary>
    /// <param name="src">Source texture.</param>
    /// <param name="dst">Destination RenderTexture.</param>
    void OnRenderImage(RenderTexture src, RenderTexture dst)
    {
        // With no material nothing is blitted to dst, so the frame is not passed through.
        if (EffectMaterial != null)
        {
            Graphics.Blit(src, dst, EffectMaterial);
        }
    }
}
