/*
 * Pooled marker over a building given as an ExistBuildingInfo, scaled with camera zoom. OnCreate
 * caches the transform and first child; OnInitData stores the info, positions the marker and names
 * the child after the model and the root after the grid; BackPool clears both building references
 * before returning the object.
 */
using UnityEngine;

public class FriendHelpTip : PoolTip_Scale_Base, IPool
{
    Transform mCacheTransfrom;
    Transform mChild;
    SimplePool mSimplePool;

    public void OnCreate(SimplePool poolMgr, PrefabPool pool)
    {
        mSimplePool = poolMgr;
        mCacheTransfrom = transform;
        mChild = mCacheTransfrom.GetChild(0);
    }
    public void OnDes()
    {
    }

    public void OnUse()
    {
        gameObject.SetActive(true);
    }

    public override void OnInitData(ExistBuildingInfo _info)
    {
        existBuilding = _info;
        SetPos(_info.mGrid, _info.mData);
        mChild.gameObject.layer = 8;
        mChild.name = _info.mData.modleName;
        mCacheTransfrom.name = _info.mGrid.ToString();
    }


    public override void BackPool()
    {
        existBuilding = null;
        building = null;
        mSimplePool.DesGo<FriendHelpTip>(this);
    }

    public override void OnUpdate()
    {
        mCacheTransfrom.localScale = Vector3.one * AppMgr.Instance.mainCamera.orthographicSize * 0.285f;
    }

    public void SetPos(int _grid, buildinginfo info)
    {
        // World position of the grid plus an offset looked up by building id.
        mCacheTransfrom.position = MapBase.GetGridPosById(_grid) + MathUtilLite.mHarves_Tip_PosByGrid(info.buildingId);
    }
}
