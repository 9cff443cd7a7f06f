/*
 * Pooled effect placed like the base that returns itself to the pool 3 seconds after InitData.
 */
using UnityEngine;

public class Effect_Samllking_ExtendPanlt : EffectBase {

    public override void InitData(Vector3 _pos)
    {
        base.InitData(_pos);
        Timer.AddDelayFunc(3, OnDesEffect);
    }

    public override void OnDesEffect()
    {
        base.OnDesEffect();
        mSimplePool.DesGo<Effect_Samllking_ExtendPanlt>(this);
    }
}
