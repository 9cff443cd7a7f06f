/*
 * Spine-animated decoration: when its own grid is tapped while idle, it plays a looping "working"
 * clip and then queues "idle" again. Both init paths fetch the skeleton, and tinting goes to the
 * skeleton instead of a sprite.
 */
using Spine.Unity;
using UnityEngine;
using System;

public class Building_DecorationClickEffect : Building_Decorations
{
    public Building_DecorationClickEffect(BuildingType type) : base(BuildingType.Building_DecoraTionClickEffect)
    {
    }

    public override void InitData(buildinginfo info)
    {
        base.InitData(info);
        mSkeleton = mChild.GetComponent<SkeletonAnimation>();
    }

    public override void InitDataForDB(ExistBuildingInfo _buildingInfo)
    {
        base.InitDataForDB(_buildingInfo);
        mSkeleton = mChild.GetComponent<SkeletonAnimation>();
    }
	
    public override void SetBuildingColor(Color _color)
    {
	    mSkeleton.skeleton.SetColor(_color);
	}

    public override void EventResponse(System.Object obj)
    {
        base.EventResponse(obj);
        // obj must be a boxed int grid id. The idle check keeps repeated taps during "working"
        // from queuing more clips.
        if ((Int32)obj == mGridId && mSkeleton.AnimationName == "idle")
        {
            float duraTion = mSkeleton.AnimationState.AddAnimation(0, "working", true, 0).animationEnd;

			Timer.AddDelayFunc(duraTion, delegate{
				mSkeleton.AnimationState.AddAnimation(0, "idle", true, 0);
			});
        }
    }
}
