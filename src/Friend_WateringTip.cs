/*
 * Pooled watering marker over a building that loops a rotate animation on its child sprite and
 * plays a shrink, fade and grow sequence when cleared. OnUse restores the full color and enabled
 * collider that ObstacleAnimation changed; OnInitData caches the transform, places and names the
 * marker and starts the randomly delayed loop. ObstacleAnimation stops the loop, disables the
 * collider and returns the tip through BackPool when its tween ends. Only OnInitData sets
 * mCacheTransfrom, so it must run before OnUpdate, SetPos or ObstacleAnimation.
 */
using UnityEngine;
using DG.Tweening;

public class Friend_WateringTip : PoolTip_Scale_Base, IPool {

    Transform mCacheTransfrom;

    public readonly Vector2 Max_Animation_Scale = new Vector2(1.2f, 1.2f);
    public SpriteRenderer backSpriteRenderer;
    public SpriteRenderer chilSpriteRenderer;
    PolygonCollider2D polygonCollider;

    SimplePool mSimplePool;
    int grid;
    bool isPlay;

    public void OnCreate(SimplePool poolMgr, PrefabPool pool)
    {
        mSimplePool = poolMgr;
        // The collider sits on the background sprite's object; both renderers are public fields
        // set on the prefab.
        polygonCollider = backSpriteRenderer.GetComponent<PolygonCollider2D>();
    }

    public void OnDes()
    {
    }

    public void OnUse()
    {
        backSpriteRenderer.color = Color.white;
        chilSpriteRenderer.color = Color.white;
        polygonCollider.enabled = true;
        gameObject.SetActive(true);
    }

    public override void OnInitData(ExistBuildingInfo _info)
    {
        mCacheTransfrom = transform;
        existBuilding = _info;
        SetPos(_info.mGrid, _info.mData);
        backSpriteRenderer.name = _info.mData.modleName;
        mCacheTransfrom.name = _info.mGrid.ToString();
        isPlay = true;
        // The first play waits a random 0 to 0.9 seconds so markers start at different times.
        Timer.AddDelayFunc(Random.Range(0f, .9f), AnimationPlay, true);//开启循环计时器_动画播放
    }

    public override void ObstacleAnimation()
    {
        // With the collider off, the marker no longer takes hits during the exit tween.
        polygonCollider.enabled = false;
        // isPlay false makes a pending AnimationPlay return, and DOKill stops the current rotate.
        isPlay = false;
        chilSpriteRenderer.transform.DOKill();
        // Shrinks to 0.9 in 0.2 s, then fades both sprites to half alpha while growing to 1.1 over
        // 0.3 s, then goes back to the pool.
        mCacheTransfrom.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.2f).OnComplete(() =>
        {
            backSpriteRenderer.DOColor(new Color(1, 1, 1, 0.5f), .3f);
            chilSpriteRenderer.DOColor(new Color(1, 1, 1, 0.5f), .3f);
            mCacheTransfrom.DOScale(new Vector3(1.1f, 1.1f, 1f), 0.3f).OnComplete(() =>
            {
                BackPool();
            });
        });
    }

    public override void OnUpdate()
    {
        mCacheTransfrom.localScale = Vector3.one * AppMgr.Instance.mainCamera.orthographicSize * 0.285f;
    }

    public void SetPos(int _grid, buildinginfo info)
    {
        grid = _grid;
        mCacheTransfrom.position = MapBase.GetGridPosById(grid) + MathUtilLite.mHarves_Tip_PosByGrid(info.buildingId);
    }

    public override void BackPool()
    {
        mSimplePool.DesGo<Friend_WateringTip>(this);
        // Resets the 1.1 scale left by ObstacleAnimation; OnUpdate then sets the zoom scale on the
        // next frame.
        mCacheTransfrom.localScale = Vector3.one;
    }

    void AnimationPlay()
    {
        if (!isPlay)
            return;

        // Uses a fixed 1.2 scale each play rather than the sprite's current scale.
        MathUtilLite.DoRotateAnimationPlay(chilSpriteRenderer.transform, Max_Animation_Scale, AnimationCallBack);
    }

    void AnimationCallBack()
    {
        // Leaves 3 seconds between plays; the loop ends when isPlay is false.
        Timer.AddDelayFunc(3f, () =>
        {
            AnimationPlay();
        }, true);
    }
}
