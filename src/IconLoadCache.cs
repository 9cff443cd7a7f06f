/*
 * Loads player avatar sprites into UI Images from a built-in avatar id or a URL. A URL is keyed by
 * its string hash code and checked in memory first, then in a file named after that hash under
 * persistentDataPath, and only then downloaded. While a download is running, later requests for
 * the same hash join a waiting list of Images that all receive the sprite when it finishes. A
 * reverse map from Image to hash lets an Image that is reused for another avatar leave its old
 * waiting list, so a late download can't overwrite it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IconLoadCache : MonoBehaviour
{
    public const int FACEBOOK_ICON_INDEX = 0;

    /// <summary>
    /// Decoded sprites by URL hash; entries are never removed, so each URL is decoded at most once
    /// per session.
    /// </summary>
    public static Dictionary<int, Sprite> headSpriteCacheDict = new Dictionary<int, Sprite>();
    /// <summary>
    /// Images waiting on a running download, keyed by URL hash.
    /// </summary>
    public static Dictionary<int, List<Image>> imageCacheDict = new Dictionary<int, List<Image>>();
    /// <summary>
    /// Reverse map: the hash whose download each waiting Image is currently bound to.
    /// </summary>
    public static Dictionary<Image, int> imageHashCodeCacheDict = new Dictionary<Image, int>();
    /// <summary>
    /// Hashes with a GetAvatar coroutine in progress; used to join a download instead of starting
    /// another.
    /// </summary>
    public static HashSet<int> downloadingAvatar = new HashSet<int>();

    public static IconLoadCache instance;

    /// <summary>
    /// Downloads run as coroutines on this instance, so one IconLoadCache must have awoken before
    /// the first URL needs downloading.
    /// </summary>
    public void Awake()
    {
        instance = this;
    }

    public static void LoadHeadImage(int iconIndex, string imageUrl, Image image, string defaultSpriteString = "picture_default")
    {
        // Unbinds the Image from any earlier pending URL before binding it again below.
        if (imageHashCodeCacheDict.ContainsKey(image))
        {
            int hashcode = 0;
            imageHashCodeCacheDict.TryGetValue(image, out hashcode);
            if (imageCacheDict[hashcode].Contains(image))
            {
                imageCacheDict[hashcode].Remove(image);
            }
            else
            {
                Log.Warning("图像缓存异常 请排查!!!!");
            }
            imageHashCodeCacheDict.Remove(image);
        }

        // A positive index uses a built-in avatar and ignores the URL. Zero sets the default
        // sprite and then tries the URL. A negative index skips the default and goes straight to
        // the URL.
        if (iconIndex > 0)
        {
            image.sprite = ComUtil.GetAvatarSpriteByAvatarID(iconIndex);
        }
        else
        {
            if (iconIndex == 0)
                image.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName(defaultSpriteString); ;
            if (!string.IsNullOrEmpty(imageUrl) && imageUrl.Length > 3)
            {

                // The hash serves as both the cache key and the file name, so two URLs with equal
                // hash codes share one cached sprite.
                int hashcode = imageUrl.GetHashCode();

                if (headSpriteCacheDict.ContainsKey(hashcode))
                {
                    image.sprite = headSpriteCacheDict[hashcode];
                }
                else
                {
                    if (downloadingAvatar.Contains(hashcode))
                    {
                        //正在下载
                        if (imageHashCodeCacheDict.ContainsKey(image))
                        {
                            if (imageCacheDict[hashcode].Contains(image))
                            {
                                imageCacheDict[hashcode].Remove(image);
                            }
                            else
                            {
                                Log.Warning("图像缓存异常 请排查!!!!");
                            }
                            imageHashCodeCacheDict[image] = hashcode;
                        }
                        else
                        {
                            imageHashCodeCacheDict.Add(image, hashcode);
                            Log.Warning("加入了图片" + hashcode);
                        }

                        // A running download always has a waiting list created with it below, so a
                        // missing list is logged as an error and the Image is left unassigned.
                        if (imageCacheDict.ContainsKey(hashcode))
                        {
                            imageCacheDict[hashcode].Add(image);
                        }
                        else
                        {
                            Log.Error("逻辑错误 需要排查");
                        }
                    }
                    else
                    {
                        string file = string.Format("{0}/{1}", Application.persistentDataPath, hashcode);
                        bool fileExists = System.IO.File.Exists(file);
                        if (!fileExists)
                        {
                            // Both maps are filled before the coroutine starts, so later calls for
                            // the same URL find it in downloadingAvatar and join this list.
                            imageHashCodeCacheDict.Add(image, hashcode);
                            imageCacheDict.Add(hashcode, new List<Image>() { image });

                            downloadingAvatar.Add(hashcode);

                            instance.StartCoroutine(GetAvatar(imageUrl));
                        }
                        else
                        {
                            // The 2x2 size is only a placeholder; LoadImage resizes the texture to
                            // the stored image.
                            Texture2D tex = new Texture2D(2, 2);
                            byte[] cacheResult = System.IO.File.ReadAllBytes(file);
                            tex.LoadImage(cacheResult);
                            Sprite sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                            headSpriteCacheDict.Add(hashcode, sprite);
                            image.sprite = sprite;
                        }
                    }

                }
            }
        }
    }
    static IEnumerator GetAvatar(string imageURL)
    {
        WWW wwwTexture = new WWW(imageURL);
        yield return wwwTexture;
        // The hash is recomputed from the same URL, so it matches the key that LoadHeadImage
        // registered.
        int hashcode = imageURL.GetHashCode();
        if (wwwTexture.error == null)
        {
            string file = string.Format("{0}/{1}", Application.persistentDataPath, hashcode);
            Sprite sprite = Sprite.Create(wwwTexture.texture, new Rect(0, 0, wwwTexture.texture.width, wwwTexture.texture.height), new Vector2(0.5f, 0.5f));
            Log.Debug("加载成功：" + imageURL.GetHashCode());
            // The raw downloaded bytes are written to disk, so later sessions take the file branch
            // in LoadHeadImage instead of downloading again.
            System.IO.File.WriteAllBytes(file, wwwTexture.bytes);
            headSpriteCacheDict.Add(hashcode, sprite);
            downloadingAvatar.Remove(hashcode);
            AssignImageList(hashcode);
        }
        else
        {
            // On failure the waiting Images keep whatever sprite they already had, and every map
            // entry for the hash is dropped so the next request starts a new download.
            Debug.LogWarning("加载失败：" + imageURL);
            downloadingAvatar.Remove(hashcode);
            List<Image> waiting;
            if (imageCacheDict.TryGetValue(hashcode, out waiting))
            {
                foreach (var image in waiting)
                {
                    imageHashCodeCacheDict.Remove(image);
                }
                imageCacheDict.Remove(hashcode);
            }
        }
    }

    /// <summary>
    /// Gives every waiting Image the finished sprite, then empties the list while keeping its key
    /// in the dictionary.
    /// </summary>
    public static void AssignImageList(int hashcode)
    {
        List<Image> cached = imageCacheDict[hashcode];
        foreach (var image in cached)
        {
            image.sprite = headSpriteCacheDict[hashcode];
        }
        imageCacheDict[hashcode].Clear();
    }
}
