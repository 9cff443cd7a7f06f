/*
 * Pooled leaf effect that keeps the base placement and returns itself to the pool as Effect_Leaf.
 */
using UnityEngine;

public class Effect_Leaf : EffectBase {

    public override void InitData(Vector3 _pos)
    {
        base.InitData(_pos);
    }

    public override void OnDesEffect()
    {
        base.OnDesEffect();
        mSimplePool.DesGo<Effect_Leaf>(this);
    }
}
