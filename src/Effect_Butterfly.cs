/*
 * Pooled Spine butterfly that loops the "working" animation from a random start time between 0 and
 * 2 seconds, so nearby copies play out of step.
 */
using UnityEngine;
using Spine.Unity;

public class Effect_Butterfly : EffectBase {

    public override void InitData(Vector3 _pos)
    {
        SkeletonAnimation anim = transform.GetChild(0).GetComponent<SkeletonAnimation>();
        anim.AnimationState.SetAnimation(0, "working", true).trackTime = Random.Range(0, 2f);
        base.InitData(_pos);
        // Replaces the base's world placement, including offSize, with a local position.
        transform.localPosition = _pos;
    }

    public override void OnDesEffect()
    {
        base.OnDesEffect();
        mSimplePool.DesGo<Effect_Butterfly>(this);
    }
}
