/*
 * Pooled world-space marker shown over the town hall or a finished building. It works like the
 * order tip: Awake finds the "showSprite" renderer, and InitData places the marker, chooses its
 * icon and starts a rotation loop. AnimationPlay and AnimationCallBack keep rescheduling each
 * other while isPlay is true, and BackPool stops that loop and resets the icon before returning
 * the marker to the pool.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using DG.Tweening;

public class TownHallAndBuiltTip : PoolTip_Scale_Base, IPool
{
    const string townHallSpriteName = "Game_achievement_get_icon";
    const string extensionSpriteName = "Game_BuildingComplete_mark_icon";

    Transform mCacheTransfrom;
    List<string> findName = new List<string>() { "showSprite", "isBuilt" };
    SpriteRenderer iconSprite;
    SimplePool mSimplePool;

    bool isPlay;

    void Awake()
    {
        mCacheTransfrom = transform;

        List<Transform> listTf = new List<Transform>();
        ComUtil.GetTransformInChilds(findName, mCacheTransfrom, ref listTf);
        for(int i = 0;i < listTf.Count; i++)
        {
            if(listTf[i].name == findName[0] )
            {
                iconSprite = listTf[i].GetComponent<SpriteRenderer>();
            }
        }
    }


    public void OnCreate(SimplePool poolMgr, PrefabPool pool)
    {
        mSimplePool = poolMgr;
    }
    public void OnDes()
    { }
    public void OnUse()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="type"></param>
    /// <param name="_pos"></param>
    public void InitData(int type, Vector3 _pos)
    {
        mCacheTransfrom.position = _pos;
        // Type 1 shows the town hall icon, and types 2 and 3 both show the building-complete icon.
        // Any other value keeps the sprite from the last use.
        switch (type)
        {
            case 1:
                iconSprite.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName(townHallSpriteName);
                break;
            case 2:
                iconSprite.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName(extensionSpriteName);
                break;
            case 3:
                iconSprite.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName(extensionSpriteName);
                break;
        }
        isPlay = true;
        // With integer arguments, the first delay is a whole number from 0 to 4, which spreads out
        // markers created together.
        Timer.AddDelayFunc(UnityEngine.Random.Range(0, 5), AnimationPlay);
    }

    public override void OnUpdate()
    {
        // The scale follows the camera zoom. An orthographic size of 10 gives a scale of 2.85.
        mCacheTransfrom.localScale = Vector3.one * AppMgr.Instance.mainCamera.orthographicSize * 0.285f;
    }

    public void GetChange(bool _isBuilt)
    {
    }

    public override void BackPool()
    {
        // Clearing the flag stops any delayed AnimationPlay that is already queued, and the icon
        // is reset for its next use.
        isPlay = false;
        iconSprite.transform.DOKill();
        iconSprite.transform.localEulerAngles = Vector3.zero;
        iconSprite.transform.localScale = Vector3.one;

        mSimplePool.DesGo<TownHallAndBuiltTip>(this);
    }


    void AnimationPlay()
    {
        // Delayed calls can still arrive after BackPool, and this check ends the loop there.
        if (!isPlay) return;
        MathUtilLite.DoRotateAnimationPlay(iconSprite.transform, Vector3.one, AnimationCallBack);
    }

    void AnimationCallBack()
    {
        // After each rotation finishes, the loop waits 3 and then rotates again.
        Timer.AddDelayFunc(3, () =>
        {
            AnimationPlay();
        });
    }
}
