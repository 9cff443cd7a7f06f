/*
 * Pooled order tip that floats over a building in world space. Awake finds the "showSprite" child
 * renderer, OnCreate keeps the pool and the "backGround" child, and InitData names the tip, picks
 * its icon and starts a rotation loop. AnimationPlay and AnimationCallBack keep rescheduling each
 * other through Timer while isPlay is true. BackPool clears that flag, stops the tween and resets
 * the icon before returning the tip to the pool. SetPos places the tip over the building's grid
 * cell.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Pool_OrderTip : PoolTip_Scale_Base, IPool
{
    Transform mCacheTransfrom;
    Transform backGround;
    OrderTipEnum mType;

    List<string> findName = new List<string>() { "showSprite" };
    SpriteRenderer iconSprite;

    SimplePool mSimplePool;

    bool isPlay;

    void Awake()
    {
        mCacheTransfrom = transform;

        List<Transform> listTf = new List<Transform>();
        ComUtil.GetTransformInChilds(findName, mCacheTransfrom, ref listTf);
        for (int i = 0; i < listTf.Count; i++)
        {
            if (listTf[i].name == findName[0])
            {
                iconSprite = listTf[i].GetComponent<SpriteRenderer>();
            }
        }
    }


    public void OnCreate(SimplePool poolMgr, PrefabPool pool)
    {
        mSimplePool = poolMgr;

        // Uses mCacheTransfrom, so Awake must already have run when the pool calls OnCreate.
        backGround = mCacheTransfrom.Find("backGround").transform;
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
    /// <param name="_buildingBase"></param>
    public void InitData(ExistBuildingInfo _buildingBase, OrderTipEnum type)
    {
        // The root takes the grid id and the background takes the building id, and each reuse from
        // the pool overwrites both names.
        mCacheTransfrom.name = _buildingBase.mGrid.ToString();
        backGround.name = _buildingBase.mData.buildingId.ToString();

        mType = type;

        // The icon is looked up in the GUI atlas by the enum value's name, so every OrderTipEnum
        // value needs a sprite of that exact name.
        iconSprite.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName(type.ToString());
        isPlay = true;
        // The random first delay keeps tips created together from rotating in step.
        Timer.AddDelayFunc(RandomTools.Int(0, 5), AnimationPlay);

        // In friend mode the tip is still fully set up, including the queued animation, but it is
        // hidden.
        if(GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 设置类型
    /// </summary>
    /// <param name="type"></param>
    public void SetType(OrderTipEnum type)
    {
        mType = type;
        iconSprite.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName(type.ToString());
    }
    public OrderTipEnum GetTipType()
    {
        return mType;
    }

    public override void OnUpdate()
    {
        // The scale follows the camera zoom. For example, an orthographic size of 10 gives a scale
        // of 2.85, so the tip stays about the same size on screen.
        mCacheTransfrom.localScale = Vector3.one * AppMgr.Instance.mainCamera.orthographicSize * 0.285f;
    }

    public override void BackPool()
    {
        // The flag must be cleared first, or a timer already queued would restart the rotation on
        // a pooled object. The icon's rotation and scale are reset so the next use starts upright.
        isPlay = false;
        iconSprite.transform.DOKill();
        iconSprite.transform.localEulerAngles = Vector3.zero;
        iconSprite.transform.localScale = Vector3.one;

        mSimplePool.DesGo<Pool_OrderTip>(this);
    }

    void AnimationPlay()
    {
        // Delayed calls that were queued before BackPool can still arrive, and this check ends the
        // loop.
        if (!isPlay) return;
        MathUtilLite.DoRotateAnimationPlay(iconSprite.transform, Vector3.one, AnimationCallBack);
    }

    void AnimationCallBack()
    {
        // After each rotation finishes, the loop waits 3 and then runs again.
        Timer.AddDelayFunc(3, () =>
        {
            AnimationPlay();
        });
    }

    /// <summary>
    /// 设置位置
    /// </summary>
    /// <param name="_buildingBase"></param>
    public void SetPos(ExistBuildingInfo _buildingBase)
    {
        // The grid cell's position plus a per-building tip offset. Building 60003 gets an extra
        // (-0.2, 0.6).
        Vector3 planePos = MapBase.GetGridPosById(_buildingBase.mGrid) + MathUtilLite.mHarves_Tip_PosByGrid(_buildingBase.mBuildingId);
        Vector3 addPos = new Vector3();
        if (_buildingBase.mData.buildingId == 60003)
        {
            addPos = new Vector3(-0.2f, 0.6f, 0);
        }
        mCacheTransfrom.position = planePos + addPos;
    }
}
