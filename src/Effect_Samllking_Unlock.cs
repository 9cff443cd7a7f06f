/*
 * Pooled effect placed by parenting rather than by position: InitData ignores its argument, and
 * SetTransfrom attaches the effect under a transform at an offset chosen by value.
 */
using UnityEngine;

public class Effect_Samllking_Unlock : EffectBase {

    public override void InitData(Vector3 _pos)
    {
    }


    public void SetTransfrom(Transform _trans, int _value)
    {
        transform.parent = _trans;
        transform.localPosition = GetOffSize(_value);
    }

    public override void OnDesEffect()
    {
        base.OnDesEffect();
        mSimplePool.DesGo<Effect_Samllking_Unlock>(this);
    }

    Vector3 GetOffSize(int _value)
    {
        // Only the values 9, 12, 16 and 20 have offsets; any other value places the effect at the
        // parent's origin.
        switch (_value)
        {
            case 9:
                return new Vector3(-0.6f, 1f, 0f);
            case 12:
                return new Vector3(-1f, 1.45f, 0f);
            case 16:
                return new Vector3(-0.6f, 1.8f, 0f);
            case 20:
                return new Vector3(-0.7f, 2.1f, 0f);
            default:
                return Vector3.zero;
        }
    }
}
