/*
 * Gives camera effect subclasses a material built lazily from outlineShader the first time
 * _Material is read. With no shader assigned the property returns null and tries again on the next
 * read.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class PostEffectBase : MonoBehaviour
{
    public Shader outlineShader;

    private Material _material;
    public Material _Material
    {
        get
        {
            if (_material == null)
            {
                _material = GenerateMaterial(outlineShader);
            }
            return _material;
        }
    }

    protected Material GenerateMaterial(Shader shader)
    {
        if (shader == null)
        {
            return null;
        }
        Material material = new Material(shader);
        // DontSave keeps this runtime material out of saved scenes.
        material.hideFlags = HideFlags.DontSave;
        if (material)
            return material;
        return null;
    }
}
