/*
 * An asset that indexes a list of sprites by name when it is enabled, so scripts can look sprites
 * up and assign them to UI Images.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIAtlas : ScriptableObject
{

    [Header("图集")]
    public Texture2D mainTexture;

    private Dictionary<string, Sprite> spriteDict;

    [Header("图集内的图片")]
    public List<Sprite> spriteLists = new List<Sprite>();



    public void OnEnable()
    {
        spriteDict = new Dictionary<string, Sprite>(spriteLists.Count);
        foreach (Sprite item in spriteLists)
        {
            // Two sprites with the same name make Add throw, which stops the rest of the
            // dictionary from being filled.
            spriteDict.Add(item.name, item);
        }
    }
    /// <summary>
    /// 根据名称查找精灵图片
    /// </summary>
    /// <param name="spriteName">spriteName</param>
    /// <returns>Sprite</returns>
    public Sprite GetSprite(string spriteName)
    {
        Sprite sprite = null;
        // An unknown name leaves sprite null; a null name makes TryGetValue throw.
        spriteDict.TryGetValue(spriteName, out sprite);
        return sprite;
    }

    public void SetSprite(ref Image im , string spriteName)
    {
        if (im == null)
        {
            return;
        }
        Sprite sprite = GetSprite(spriteName);
        if (sprite != null)
        {
            // Sets overrideSprite, which the Image shows in place of its sprite field while it is
            // set.
            im.overrideSprite = sprite;
        }
        else
        {
            Log.Error("你要设置的spriteName " + spriteName + "没有在这个图集中");
        }
    }
}
