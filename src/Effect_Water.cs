/*
 * Pooled effect that plays the "waterpour" sound when placed and returns itself to the pool after
 * half a second.
 */
using UnityEngine;

public class Effect_Water : EffectBase {

    public override void InitData(Vector3 _pos){
        base.InitData(_pos);
        SoundMgr.Instance.PlaySound("waterpour");
        Timer.AddDelayFunc(0.5f, OnDesEffect);
    }

    public override void OnDesEffect()
    {
        base.OnDesEffect();
        mSimplePool.DesGo<Effect_Water>(this);
    }
}
