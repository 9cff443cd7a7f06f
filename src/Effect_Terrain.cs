/*
 * Pooled effect placed like the base that returns itself to the pool after half a second.
 */
using UnityEngine;

public class Effect_Terrain : EffectBase {

    public override void InitData(Vector3 _pos)
    {
        base.InitData(_pos);
        Timer.AddDelayFunc(0.5f, OnDesEffect);
    }

    public override void OnDesEffect()
    {
        base.OnDesEffect();
        mSimplePool.DesGo<Effect_Terrain>(this);
    }
}
