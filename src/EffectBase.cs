/*
 * Base for pooled effects: OnCreate keeps the pool and transform, InitData places the effect at a
 * position plus offSize and resets scale and rotation, and subclasses override OnDesEffect to
 * return themselves to the pool under their own type.
 */
using UnityEngine;

public class EffectBase : MonoBehaviour, IPool {

    public SimplePool mSimplePool;
    Transform cacheTransfrom;

    public Vector3 offSize = Vector3.zero;
    
    public void OnCreate(SimplePool poolMgr,PrefabPool pool) {
        mSimplePool = poolMgr;
        cacheTransfrom = transform;
    }

    public void OnDes()
    {
    }

    public void OnUse()
    {
        gameObject.SetActive(true);
    }

    public virtual void InitData(Vector3 _pos) {
        cacheTransfrom.position = _pos + offSize;
        cacheTransfrom.localScale = Vector3.one;
        cacheTransfrom.localEulerAngles = Vector3.zero;
    }

    public virtual void OnDesEffect() { }
}
