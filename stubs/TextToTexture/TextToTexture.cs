using UnityEngine;

/// <summary>
/// Stand-in for the TextToTexture community script (it draws text into a texture with per-character
/// kerning): nothing is rendered here, so the texture it gives is blank (white) of the size asked.
/// Compiled into the game's assembly, since it takes the game's PerCharacterKerning.
/// </summary>
public class TextToTexture
{
    public TextToTexture(Font customFont, int fontCountX, int fontCountY, PerCharacterKerning[] perCharacterKerning, bool supportSpecialCharacters)
    {
    }

    public Texture2D CreateTextToTexture(string text, int textPlacementX, int textPlacementY, int textureWidth, int textureHeight, float characterSize, float lineSpacing)
    {
        Texture2D texture = new Texture2D(textureWidth, textureHeight);
        Color32[] pixels = new Color32[textureWidth * textureHeight];
        for (int i = 0; i < pixels.Length; i++)
            pixels[i] = Color.white;
        texture.SetPixels32(pixels);
        return texture;
    }
}
