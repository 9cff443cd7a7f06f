/*
 * Gives the assigned Image its own copy of its material and writes the sprite's normalized
 * rectangle within its texture to the copy's "_Rect" vector.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeSpriteMater : MonoBehaviour
{
    public Image ChangeSprite;


    public void ChangeSpriteCircle()
    {
        Material material = new Material(ChangeSprite.material);
        Image image = ChangeSprite;
        Rect spriteRect = image.sprite.rect;
        Vector4 rect = Vector4.zero;
        // Divides by the texture size to get fractions; for example, a sprite at x = 256 in a
        // 1024-wide texture gives rect.x = 0.25.
        rect.x = spriteRect.x / (float)image.sprite.texture.width;
        rect.y = spriteRect.y / (float)image.sprite.texture.height;
        rect.z = spriteRect.width / (float)image.sprite.texture.width;
        rect.w = spriteRect.height / (float)image.sprite.texture.height;


        material.SetVector("_Rect", rect);
        ChangeSprite.material = material;
    }
}
