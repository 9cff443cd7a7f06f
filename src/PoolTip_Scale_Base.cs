/*
 * Abstract base for pooled world-space tips: Unity's Update forwards every frame to the
 * overridable OnUpdate, and subclasses override the empty init, pool-return and animation hooks
 * they need.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public abstract class PoolTip_Scale_Base : MonoBehaviour
{
    public BuildingBase building;
    public ExistBuildingInfo existBuilding;
    public virtual void OnUpdate()
    { }


    void Update()
    {
        OnUpdate();
    }



    public virtual void OnInitData(BuildingBase _info, List<int> _proList)
    { }
    public virtual void OnInitData(ExistBuildingInfo _info)
    { }

    public virtual void BackPool()
    { }

    public virtual void ObstacleAnimation()
    { }
}
