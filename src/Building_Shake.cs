/*
 * Switches a SpriteRenderer between its original material and a shake material whenever IsShaking
 * changes. The shake material is loaded lazily and copied per component. When shaking starts, the
 * sprite's rectangle within its texture is passed to the shader as _Rect. Listeners are told the
 * new value after the material swap.
 */
using UnityEngine;

public class Building_Shake : MonoBehaviour
{
    /// <summary>
    /// Raised only on a real change, after the material swap.
    /// </summary>
    public event System.Action<bool> Event_IsShakingChanged; //通知是否是4阶段
    private bool isShaking = false;

    private SpriteRenderer spriteRenderer;
    private Material shakeMaterial;
    private Material orginMaterial;

    public bool IsShaking
    {
        get
        {
            return isShaking;
        }
        set
        {
            // Setting the same value again does nothing, including not raising the event.
            if (isShaking != value)
            {
                isShaking = value;
                if (shakeMaterial == null)
                {
                    shakeMaterial = Resources.Load<Material>("Material/2DShake");
                    // The loaded material is instantiated so each component's _Rect does not
                    // change other renderers.
                    shakeMaterial = Instantiate(shakeMaterial);
                }
                if (spriteRenderer == null)
                {
                    spriteRenderer = GetComponent<SpriteRenderer>();
                    // The original material is captured once, at the first change, and restored
                    // whenever shaking stops.
                    orginMaterial = spriteRenderer.sharedMaterial;
                }

                if (isShaking)
                {
                    // The sprite rect is normalised by the texture size; for example x 64 and
                    // width 128 in a 512 wide texture give 0.125 and 0.25.
                    var thisRect = spriteRenderer.sprite.rect;
                    Vector4 targetRect = Vector4.zero;
                    targetRect.x = thisRect.x / spriteRenderer.sprite.texture.width;
                    targetRect.y = thisRect.y / spriteRenderer.sprite.texture.height;
                    targetRect.z = thisRect.width / spriteRenderer.sprite.texture.width;
                    targetRect.w = thisRect.height / spriteRenderer.sprite.texture.height;
                    shakeMaterial.SetVector("_Rect", targetRect);
                }

                spriteRenderer.material = isShaking ? shakeMaterial : orginMaterial;

                if (Event_IsShakingChanged != null)
                {
                    Event_IsShakingChanged(isShaking);
                }
            }
        }
    }
}
