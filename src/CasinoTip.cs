/*
 * Pooled marker above a building that follows camera zoom. OnCreate finds "backGround" through the
 * transform cached in Awake, so Awake must run first; InitData names the root after the grid and
 * the background after the building id, SetPos places it, and BackPool only returns it to the
 * pool.
 */
using UnityEngine;

public class CasinoTip : PoolTip_Scale_Base, IPool {

    SimplePool mSimplePool;

    Transform mCacheTransfrom;
    Transform backGround;
    public void OnCreate(SimplePool poolMgr, PrefabPool pool)
    {
        mSimplePool = poolMgr;
        backGround = mCacheTransfrom.Find("backGround").transform;
    }

    public void OnDes()
    {
    }

    public void OnUse()
    {
        gameObject.SetActive(true);
    }

    public void InitData(ExistBuildingInfo _buildingBase)
    {
        mCacheTransfrom.name = _buildingBase.mGrid.ToString();
        backGround.name = _buildingBase.mData.buildingId.ToString();
    }

    void Awake() {
        mCacheTransfrom = transform;
    }

    public override void OnUpdate()
    {
        mCacheTransfrom.localScale = Vector3.one * AppMgr.Instance.mainCamera.orthographicSize * 0.285f;
    }

    public override void BackPool()
    {
        mSimplePool.DesGo<CasinoTip>(this);
    }

    public void SetPos(ExistBuildingInfo _buildingBase)
    {
        Vector3 tempPos = MapBase.GetGridPosById(_buildingBase.mGrid) + MathUtilLite.mHarves_Tip_PosByGrid(_buildingBase.mBuildingId);
        Vector3 tempTransform;
        tempTransform = new Vector3();
        // One building id gets an extra (-0.2, 0.6) offset; every other id uses zero.
        if (_buildingBase.mData.buildingId == 60003)
        {
            tempTransform = new Vector3(-0.2f, 0.6f, 0);
        }

        mCacheTransfrom.position = tempPos + tempTransform;
    }
}
