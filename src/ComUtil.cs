using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shared helpers: sprites from the atlases EntranceSceneCtrl loads into GameData, building
/// footprints on the grid, screen/canvas positions, skip prices, name encoding and the saved
/// account picture.
/// </summary>
public static class ComUtil
{
    public static KerningValue kerningValue;
    public static Texture2D accountImage;
    public static Font constFont;

    private static Dictionary<string, Sprite> mBlankSprites = new Dictionary<string, Sprite>();

    #region sprites

    public static Sprite GetSpriteForGUI_AtlasBySpriteName(string spriteName)
    {
        return GetSprite(spriteName, GameData.GUI_01_Atlas, GameData.GUI_02_Atlas, GameData.NeedLoadGUI02_atlas);
    }

    public static Sprite GetSpriteForProductIcon_AtlasBySpriteName(string spriteName)
    {
        return GetSprite(spriteName, GameData.GameFile_ProductIcon_atlas, GameData.GameFile_ProductIcon01_atlas, GameData.GameFile_ProductIcon02_atlas);
    }

    public static Sprite GetSpriteForGameFile_AtlasBySpriteName(string spriteName)
    {
        return GetSprite(spriteName, GameData.GameFile_00_Atlas, GameData.GameFile_01_Atlas, GameData.GameFile_02_Atlas, GameData.GameFile_03_Atlas);
    }

    public static Sprite GetSpriteForGameGUI_Ranking_AtlasBySpriteName(string spriteName)
    {
        return GetSprite(spriteName, GameData.GameGUI_Ranking_Atlas);
    }

    public static Sprite GetSpriteForBuildingIcon_AtlasBySpriteName(string spriteName)
    {
        return GetSprite(spriteName, GameData.Game_BuildingIcon_atlas, GameData.Game_BuildingIcon_atlas01, GameData.Game_BuildingIcon_atlas02);
    }

    public static Sprite GetSpriteForAchievementIconAtlasBySpriteName(string spriteName)
    {
        return GetSprite(spriteName, GameData.GameFile_AchievementIcon_atlas);
    }

    public static Sprite GetPyramidSprite(string spriteName)
    {
        return GetSprite(spriteName, GameData.Game_GameGUI_Pyramid);
    }

    /// <summary>
    /// Avatar 0 is the Facebook picture's stand-in "picture_default"; the others are NPC heads
    /// ("&lt;npc id&gt;_1" in the GUI atlas).
    /// </summary>
    public static Sprite GetAvatarSpriteByAvatarID(int avatarID)
    {
        if (avatarID == 0)
        {
            return GetSpriteForGUI_AtlasBySpriteName("picture_default");
        }
        return GetSpriteForGUI_AtlasBySpriteName(AvatarID2NPCID(avatarID) + "_1");
    }

    /// <summary>
    /// Avatar ids are NPC ids without their last two digits (NPC 200200 is avatar 2002).
    /// </summary>
    public static int AvatarID2NPCID(int avatarID)
    {
        return avatarID * 100;
    }

    /// <summary>
    /// The first atlas holding the name wins. A name found in none of them (or asked before the
    /// atlases are loaded) gives a blank sprite of that name.
    /// </summary>
    private static Sprite GetSprite(string spriteName, params UIAtlas[] atlases)
    {
        for (int i = 0; i < atlases.Length; i++)
        {
            if (atlases[i] != null)
            {
                Sprite sprite = atlases[i].GetSprite(spriteName);
                if (sprite != null)
                {
                    return sprite;
                }
            }
        }
        Sprite blank;
        if (!mBlankSprites.TryGetValue(spriteName, out blank))
        {
            Texture2D tex = new Texture2D(2, 2);
            blank = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            blank.name = spriteName;
            mBlankSprites[spriteName] = blank;
        }
        return blank;
    }

    #endregion

    #region grid

    // A grid id is row * 10000 + column (MapBase.GetGridPosById). A footprint grows from its
    // grid along two axes: U, half a cell right and up, and V, half a cell left and up. A
    // mirrored building (dir -1) swaps the two, which for the listed shapes swaps width and height.

    private static int StepU(int grid)
    {
        int x = grid % 10000;
        int y = grid / 10000;
        return (x % 2 == 1 ? y : y + 1) * 10000 + x + 1;
    }

    private static int StepV(int grid)
    {
        int x = grid % 10000;
        int y = grid / 10000;
        return (x % 2 == 1 ? y : y + 1) * 10000 + x - 1;
    }

    private static int StepBackU(int grid)
    {
        int x = grid % 10000;
        int y = grid / 10000;
        return (x % 2 == 1 ? y - 1 : y) * 10000 + x - 1;
    }

    private static int StepBackV(int grid)
    {
        int x = grid % 10000;
        int y = grid / 10000;
        return (x % 2 == 1 ? y - 1 : y) * 10000 + x + 1;
    }

    /// <summary>
    /// Footprint of needGrid cells: width along U, height along V (1:1x1, 2:1x2, 4:2x2, 6:2x3,
    /// 9:3x3, 12:3x4, 16:4x4, 20:4x5).
    /// </summary>
    private static void GetFootprint(int needGrid, int dir, out int width, out int height)
    {
        switch (needGrid)
        {
            case 2:
                width = 1;
                height = 2;
                break;
            case 6:
                width = 2;
                height = 3;
                break;
            case 12:
                width = 3;
                height = 4;
                break;
            case 20:
                width = 4;
                height = 5;
                break;
            default:
                width = Mathf.Max(1, Mathf.RoundToInt(Mathf.Sqrt(needGrid)));
                height = width;
                break;
        }
        if (dir == -1)
        {
            int tmp = width;
            width = height;
            height = tmp;
        }
    }

    /// <summary>
    /// The cells a building of needGrid cells covers from gridNumber, row by row: index
    /// row * width + column, columns along U, rows along V.
    /// </summary>
    public static int[] GetBuildingListIdByGridNumberAndDir(int needGrid, int dir, int gridNumber)
    {
        int width, height;
        GetFootprint(needGrid, dir, out width, out height);
        int[] grids = new int[width * height];
        int rowStart = gridNumber;
        for (int r = 0; r < height; r++)
        {
            int grid = rowStart;
            for (int c = 0; c < width; c++)
            {
                grids[r * width + c] = grid;
                grid = StepU(grid);
            }
            rowStart = StepV(rowStart);
        }
        return grids;
    }

    /// <summary>
    /// Positions of the four corner cells of a footprint listed by
    /// GetBuildingListIdByGridNumberAndDir: first, end of the first row, start of the last row, last.
    /// </summary>
    public static Vector3[] GetFlagArray(int[] grids, int dir)
    {
        int count = grids.Length;
        int width, height;
        GetFootprint(count, dir, out width, out height);
        if (width * height != count)
        {
            width = count;
        }
        int[] corners = new int[] { 0, width - 1, count - width, count - 1 };
        Vector3[] flags = new Vector3[corners.Length];
        for (int i = 0; i < corners.Length; i++)
        {
            flags[i] = MapBase.GetGridPosById(grids[corners[i]]);
        }
        return flags;
    }

    /// <summary>
    /// The four places next to a width x height building standing at pos, one per side. placeFalg
    /// names the side tried first (0 up-right, 1 down-right, 2 down-left, 3 up-left); the others
    /// follow counter-clockwise, so candidate i lies on side (placeFalg - i) mod 4.
    /// </summary>
    public static int[] GetCalculateGrid(Vector3 pos, int width, int height, int placeFalg = 0)
    {
        int grid = MapBase.GetGridIdByPos(pos);
        int[] grids = new int[4];
        for (int i = 0; i < 4; i++)
        {
            int side = ((placeFalg - i) % 4 + 4) % 4;
            int next = grid;
            switch (side)
            {
                case 0:
                    for (int k = 0; k < width; k++) next = StepU(next);
                    break;
                case 1:
                    for (int k = 0; k < height; k++) next = StepBackV(next);
                    break;
                case 2:
                    for (int k = 0; k < width; k++) next = StepBackU(next);
                    break;
                case 3:
                    for (int k = 0; k < height; k++) next = StepV(next);
                    break;
            }
            grids[i] = next;
        }
        return grids;
    }

    #endregion

    #region positions

    /// <summary>
    /// The point of canvas (anchored from its centre) over which the camera shows world.
    /// </summary>
    public static Vector2 WorldToCanvasPosition(RectTransform canvas, Camera camera, Vector3 world)
    {
        Vector3 viewport = camera.WorldToViewportPoint(world);
        Vector2 size = canvas.sizeDelta;
        return new Vector2(viewport.x * size.x - size.x * 0.5f, viewport.y * size.y - size.y * 0.5f);
    }

    /// <summary>
    /// The world point (on the camera's near plane) shown under a point of canvas.
    /// </summary>
    public static Vector3 CanvasToWorldPosition(RectTransform canvas, Camera camera, Vector2 position)
    {
        Vector2 size = canvas.sizeDelta;
        Vector3 viewport = new Vector3((position.x + size.x * 0.5f) / size.x, (position.y + size.y * 0.5f) / size.y, camera.nearClipPlane);
        return camera.ViewportToWorldPoint(viewport);
    }

    /// <summary>
    /// Adds to found every transform under root (root included) whose name is in names.
    /// </summary>
    public static void GetTransformInChilds(List<string> names, Transform root, ref List<Transform> found)
    {
        if (names.Contains(root.name))
        {
            found.Add(root);
        }
        for (int i = 0; i < root.childCount; i++)
        {
            GetTransformInChilds(names, root.GetChild(i), ref found);
        }
    }

    public static T GetComponentByLocalPath<T>(GameObject go, string path) where T : Component
    {
        Transform child = go.transform.Find(path);
        return child != null ? child.GetComponent<T>() : null;
    }

    #endregion

    /// <summary>
    /// Diamonds to skip a wait: one per started five minutes, none when nothing is left.
    /// </summary>
    public static int GetSkipDiamondByTime(int seconds)
    {
        if (seconds <= 0)
        {
            return 0;
        }
        return (seconds + 299) / 300;
    }

    #region names

    /// <summary>
    /// Names travel to the server with every character outside printable ASCII (and the
    /// backslash) written as \uXXXX.
    /// </summary>
    public static string GetUnicodeString(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return text;
        }
        StringBuilder sb = new StringBuilder(text.Length);
        foreach (char c in text)
        {
            if (c < 0x20 || c > 0x7e || c == '\\')
            {
                sb.Append("\\u").Append(((int)c).ToString("x4"));
            }
            else
            {
                sb.Append(c);
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// Turns the \uXXXX escapes of a name from the server back into characters; other text is
    /// kept as it is.
    /// </summary>
    public static string ParseUnicodeString(string text)
    {
        if (string.IsNullOrEmpty(text) || text.IndexOf("\\u", StringComparison.Ordinal) < 0)
        {
            return text;
        }
        StringBuilder sb = new StringBuilder(text.Length);
        int i = 0;
        while (i < text.Length)
        {
            int code;
            if (text[i] == '\\' && i + 5 < text.Length && text[i + 1] == 'u'
                && int.TryParse(text.Substring(i + 2, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out code))
            {
                sb.Append((char)code);
                i += 6;
            }
            else
            {
                sb.Append(text[i]);
                i++;
            }
        }
        return sb.ToString();
    }

    #endregion

    #region account

    /// <summary>
    /// Accepts an account number (a positive integer, returned in result) with a non-empty
    /// password and saves both for the account login that follows.
    /// </summary>
    public static bool CheckAccountPasswrod(string userID, string password, ref int result)
    {
        if (!int.TryParse(userID, out result) || result <= 0 || string.IsNullOrEmpty(password))
        {
            Log.Warning("account or password is not valid");
            return false;
        }
        PlayerProfile.SaveUserAccount(result);
        PlayerProfile.SaveUserPasswrod(password);
        return true;
    }

    /// <summary>
    /// Writes the saved account number and password onto accountImage, stores the picture as a
    /// JPG and hands it to the device's album, then calls done.
    /// </summary>
    public static void SaveAccountCapture(Action done)
    {
        TextToTexture textRenderer = new TextToTexture(constFont, 10, 10, kerningValue.perCharacterKerning, false);
        Texture2D idTexture = textRenderer.CreateTextToTexture(PlayerProfile.LoadUserAccount().ToString(), 375, 330, accountImage.width, accountImage.height, 0.5f, 0.1f);
        Texture2D pwdTexture = textRenderer.CreateTextToTexture(PlayerProfile.LoadUserPasswrod(), 375, 230, accountImage.width, accountImage.height, 0.5f, 0.1f);
        Color32[] pixels = idTexture.GetPixels32(0);
        Color32[] pwdPixels = pwdTexture.GetPixels32(0);
        Color32[] imagePixels = accountImage.GetPixels32(0);
        for (int i = 0; i < pixels.Length; i++)
        {
            // Dark text pixels of either line keep the picture; the rest turn black.
            if (pixels[i].r < 128)
            {
                pixels[i] = pwdPixels[i];
            }
            pixels[i] = pixels[i].r < 128 ? imagePixels[i] : (Color32)Color.black;
        }
        Texture2D picture = new Texture2D(accountImage.width, accountImage.height);
        picture.SetPixels32(0, 0, accountImage.width, accountImage.height, pixels);
        picture.Apply();
        string path = Path.Combine(Application.persistentDataPath, "save_account.jpg");
        File.WriteAllBytes(path, picture.EncodeToJPG());
        SdkToU3d.SaveAccountImage(path);
        if (done != null)
        {
            done();
        }
    }

    /// <summary>
    /// Fades in the frame, the tick and the text of a saved picture, holds them, fades them out
    /// and then calls done.
    /// </summary>
    public static void SaveSuccessAnimation(Image frame, Image success, Image text, Action done)
    {
        Sequence sequence = DOTween.Sequence();
        sequence.Append(frame.DOFade(1f, 0.3f));
        sequence.Join(success.DOFade(1f, 0.3f));
        sequence.Join(text.DOFade(1f, 0.3f));
        sequence.AppendInterval(1f);
        sequence.Append(frame.DOFade(0f, 0.3f));
        sequence.Join(success.DOFade(0f, 0.3f));
        sequence.Join(text.DOFade(0f, 0.3f));
        sequence.OnComplete(() =>
        {
            if (done != null)
            {
                done();
            }
        });
    }

    #endregion
}
