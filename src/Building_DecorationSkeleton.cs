/*
 * Spine decoration that loops a "working" clip from a random start time. Skeletons with more than
 * one animation alternate between "working-1" and "working-2" on a self-rescheduling timer that
 * InitStart starts.
 */
using Spine.Unity;
using UnityEngine;
using System;

public class Building_DecorationSkeleton : Building_Decorations
{
    private Int32 rangeIndex = 0;
    public Building_DecorationSkeleton(BuildingType type) : base(BuildingType.Building_DecoraTionSkeleton)
    {
    }
	
    public override void InitData(buildinginfo info)
    {
        base.InitData(info);
        mSkeleton = mChild.GetComponent<SkeletonAnimation>();
    }

    public override void InitStart()
    {
        base.InitStart();
        // When isFrist is set, no clip is chosen and no cycle timer starts.
        if (isFrist)
        {
            return;
        }
        if(mSkeleton.Skeleton.Data.Animations.Count>1)
        {
            // Range(10, 20) on ints yields 10 to 19, so the even test picks "working-1" for 5 of
            // the 10 values, an even split.
            rangeIndex = UnityEngine.Random.Range(10, 20);
            if (rangeIndex%2==0)
            {
                mSkeleton.AnimationState.SetAnimation(0, "working-1", true).trackTime = UnityEngine.Random.Range(0, 2f);
            }
            else
            {
                mSkeleton.AnimationState.SetAnimation(0, "working-2", true).trackTime = UnityEngine.Random.Range(0, 2f);
            }
            AnimationCycle();
        }
        else
        {
            // Single-clip skeletons only get a random offset of 0 to 1.3 seconds, so copies placed
            // together do not move in step, and no cycle timer is armed.
            mSkeleton.AnimationState.SetAnimation(0, "working", true).trackTime =UnityEngine.Random.Range(0, 1.3f);
        }
    }

    public override void InitDataForDB(ExistBuildingInfo _buildingInfo)
    {
        base.InitDataForDB(_buildingInfo);
        mSkeleton = mChild.GetComponent<SkeletonAnimation>();
    }

    private void AnimationCycle()
    {
        // Switches clip every 10 to 19 seconds. The timer re-arms itself until the skeleton
        // has been destroyed.
        rangeIndex = UnityEngine.Random.Range(10, 20);
        Timer.AddDelayFunc(rangeIndex, delegate
        {
            if (mSkeleton == null)
            {
                return;
            }
            // AddAnimation queues the other clip behind the current loop, so the switch shows once
            // that loop finishes.
            if (mSkeleton.AnimationName == "working-1")
            {
                mSkeleton.AnimationState.AddAnimation(0, "working-2", true, 0);
            }
            else
            {
                mSkeleton.AnimationState.AddAnimation(0, "working-1", true, 0);
            }
            AnimationCycle();
        });
    }

    public override void SetBuildingColor(Color _color)
    {
        mSkeleton.skeleton.SetColor(_color);
    }
}
