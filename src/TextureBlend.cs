using UnityEngine;

/// <summary>
/// An own material for the object's renderer that blends a second texture over the main one.
/// </summary>
public class TextureBlend : MonoBehaviour
{
    [HideInInspector]
    public Material Mat;

    public void CreateMaterialInstance()
    {
        MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
        Mat = new Material(meshRenderer.material);
        meshRenderer.material = Mat;
    }

    public void SetMainTexture(Texture texture)
    {
        Mat.mainTexture = texture;
    }

    public void SetBlendTexture(Texture texture)
    {
        Mat.SetTexture("_BlendTex", texture);
    }

    /// <summary>
    /// 0 shows the main texture only, 1 the blend texture over it.
    /// </summary>
    public void SetBlendAmount(float amount)
    {
        Mat.SetFloat("_Blend", amount);
    }
}
