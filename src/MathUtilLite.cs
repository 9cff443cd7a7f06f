using System;
using System.Text;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Small shared values and sums: fade colours, the mirrored scale, tip offsets above buildings,
/// string joining and easing helpers.
/// </summary>
public static class MathUtilLite
{
    // Transparent white, the start and end of image fades.
    public static readonly Color ColorA = new Color(1f, 1f, 1f, 0f);
    // Transparent black, a mask faded out.
    public static readonly Color ColorB = new Color(0f, 0f, 0f, 0f);
    // The half-dark mask behind a popup.
    public static readonly Color ColorMask = new Color(0f, 0f, 0f, 171f / 255f);
    // Tint of a building that cannot be placed where it is.
    public static readonly Color BuildingRedColor = new Color(1f, 0.3f, 0.3f, 1f);

    // Local scale of a mirrored building or tile.
    public static readonly Vector3 DirX = new Vector3(-1f, 1f, 1f);

    // Tip offset above a building by its needGrid: 1, 2, 4, 6, 9, 12, 16, 20 cells.
    public static readonly Vector3[] mArray_Tip_Pos = new Vector3[]
    {
        new Vector3(0f, 0.9f, 0f),
        new Vector3(0f, 1.1f, 0f),
        new Vector3(0f, 1.4f, 0f),
        new Vector3(0f, 1.7f, 0f),
        new Vector3(0f, 2.0f, 0f),
        new Vector3(0f, 2.3f, 0f),
        new Vector3(0f, 2.6f, 0f),
        new Vector3(0f, 2.9f, 0f),
    };

    // Offset of the house tip above a house.
    public static readonly Vector3 mBuilding_HouseTip_Pos = new Vector3(0f, 1.4f, 0f);

    /// <summary>
    /// The tip offset for a building of the building table, by its needGrid.
    /// </summary>
    public static Vector3 mHarves_Tip_PosByGrid(int buildingId)
    {
        buildinginfo info = TableMgr.Instance.GetBuildingInfoByBuildingId(buildingId);
        int needGrid = info != null ? info.needGrid : 1;
        int[] sizes = new int[] { 1, 2, 4, 6, 9, 12, 16, 20 };
        int index = Array.IndexOf(sizes, needGrid);
        return mArray_Tip_Pos[index < 0 ? 0 : index];
    }

    /// <summary>
    /// The town hall's tip: over its tower, which sits off the centre to the side the hall faces,
    /// higher once the hall is built.
    /// </summary>
    public static Vector3 TownHall_Tip_Pos_ByLevel(int dir, int state)
    {
        Vector3 pos = state >= (int)InitialBuildingState.FinishedStatus ? mArray_Tip_Pos[4] : mArray_Tip_Pos[3];
        pos.x = 0.3f * dir;
        return pos;
    }

    /// <summary>
    /// The arguments as text, one after the other.
    /// </summary>
    public static string GetStringAdd(params object[] items)
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < items.Length; i++)
        {
            sb.Append(items[i]);
        }
        return sb.ToString();
    }

    /// <summary>
    /// The numbers as text, one after the other (e.g. the four corner types of a terrain key).
    /// </summary>
    public static string GetStringAdd(int[] items)
    {
        return string.Concat(items);
    }

    /// <summary>
    /// How much a exceeds b.
    /// </summary>
    public static int NumberCompare(int a, int b)
    {
        return a - b;
    }

    public static bool IsEqualFloatRaw(float a, float b)
    {
        return Mathf.Approximately(a, b);
    }

    /// <summary>
    /// Moves from toward to as a damped spring: the larger strength, the faster, independent of
    /// the frame rate.
    /// </summary>
    public static Vector2 SpringLerp(Vector2 from, Vector2 to, float strength, float deltaTime)
    {
        float t = 1f - (float)Math.Exp(-strength * deltaTime);
        return Vector2.Lerp(from, to, t);
    }

    /// <summary>
    /// World size of size screen pixels seen by camera (depth: distance for a perspective camera).
    /// </summary>
    public static float SceneToWorldSize(float size, Camera camera, int depth)
    {
        if (camera.orthographic)
        {
            return size * 2f * camera.orthographicSize / Screen.height;
        }
        return size * 2f * depth * (float)Math.Tan(camera.fieldOfView * 0.5f * Mathf.Deg2Rad) / Screen.height;
    }

    /// <summary>
    /// Seconds since 1970-01-01 UTC.
    /// </summary>
    public static long DateTimeToTimeStamp(DateTime time)
    {
        return (long)(time.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
    }

    /// <summary>
    /// A short wobble of a tip icon: it swells and rocks, settles at scale, then calls done.
    /// </summary>
    public static void DoRotateAnimationPlay(Transform target, Vector3 scale, TweenCallback done)
    {
        target.localScale = scale;
        Sequence sequence = DOTween.Sequence();
        sequence.Append(target.DOScale(scale * 1.2f, 0.15f));
        sequence.Join(target.DORotate(new Vector3(0f, 0f, 15f), 0.15f, RotateMode.Fast));
        sequence.Append(target.DORotate(new Vector3(0f, 0f, -15f), 0.2f, RotateMode.Fast));
        sequence.Append(target.DORotate(Vector3.zero, 0.15f, RotateMode.Fast));
        sequence.Join(target.DOScale(scale, 0.15f));
        sequence.OnComplete(done);
    }
}
