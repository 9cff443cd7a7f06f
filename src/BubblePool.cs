/*
 * Shows a product icon sprite over a building, keeps its size tied to the camera zoom, and loops a
 * rotate animation on the icon every few seconds. InitData sets the icon, names the objects from
 * the building's grid and building ids, and starts a randomly delayed timer. AnimationPlay and
 * AnimationCallBack then re-arm each other through Timer, while isPlay and playCount let an
 * outdated chain stop itself. DesPool stops tweens, resets the icon transform and hands the object
 * back to mSimplePool. Awake caches the icon child, so it must run before InitData or DesPool.
 */
using UnityEngine;
using DG.Tweening;

public class BubblePool : PoolTip_Scale_Base, IPool {

    /// <summary>
    /// 记录播放物品动画的开关
    /// </summary>
    bool isPlay;

    /// <summary>
    /// Counts the uses of this marker, so a timer left from an earlier use does not start a
    /// second animation loop.
    /// </summary>
    int playCount;

    SimplePool mSimplePool;
    Transform mCacheTransfrom;
    SpriteRenderer iconSpire;

    public void Awake()
    {
        mCacheTransfrom = transform;
        // Assumes the prefab's first child carries the icon SpriteRenderer.
        iconSpire = mCacheTransfrom.GetChild(0).GetComponent<SpriteRenderer>();
    }

    public void DesPool()
    {
        // With isPlay cleared, any pending timer callback returns without starting a tween.
        isPlay = false;
        iconSpire.transform.DOKill();
        iconSpire.transform.localEulerAngles = Vector3.zero;
        // AnimationPlay passes the icon's current localScale into the rotate animation, so this
        // 0.7 reset is what the next use hands it.
        iconSpire.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        mSimplePool.DesGo<BubblePool>(this);
    }

    public override void OnUpdate()
    {
        // Scale follows the orthographic size linearly, e.g. size 10 gives 2.85.
        mCacheTransfrom.localScale = Vector3.one * AppMgr.Instance.mainCamera.orthographicSize * 0.285f;
    }

    public void InitData(int _iconId, BuildingBase building)
    {
        this.building = building;
        mCacheTransfrom.name = building.mGridId.ToString();
        iconSpire.gameObject.name = building.mBuildingInfo.buildingId.ToString();
        iconSpire.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(_iconId.ToString());
        isPlay = true;
        // Each call bumps playCount and captures the new value, e.g. an old chain holding 1 fails
        // the check in AnimationPlay once a reuse has made it 2.
        int count = ++playCount;
        Timer.AddDelayFunc(Random.Range(0f, .9f), () => AnimationPlay(count), true);//开启循环计时器_动画播放
    }

    void AnimationPlay(int count)
    {
        // Stops the loop when the marker was released or a later InitData started a newer chain.
        if (!isPlay || count != playCount)
            return;

        MathUtilLite.DoRotateAnimationPlay(iconSpire.transform, iconSpire.transform.localScale, () => AnimationCallBack(count));
    }

    void AnimationCallBack(int count)
    {

        // Waits 3 seconds after each animation ends and carries the same count forward, so the
        // chain keeps its identity.
        Timer.AddDelayFunc(3f, () =>
        {
            AnimationPlay(count);
        }, true);
    }

    public void OnCreate(SimplePool poolMgr, PrefabPool pool)
    {
        mSimplePool = poolMgr;
    }

    public void OnDes()
    {
    }

    public void OnUse()
    {
    }

    public void ShowTip(Vector3 _pos)
    {
        gameObject.SetActive(true);
        mCacheTransfrom.position = _pos;
    }

    public void HideTip()
    {
        gameObject.SetActive(false);
    }

}
