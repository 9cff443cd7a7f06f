/*
 * Keeps one PrefabPool per component type T, all sharing one parent transform and running their
 * prewarm coroutines on the given MonoBehaviour. A type must be registered with AddPool before
 * GetGo returns anything for it or DesGo can take its objects back.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class SimplePool
{
    protected Dictionary<Type, PrefabPool> mPrefabDic = new Dictionary<Type, PrefabPool>();
    protected Transform mParent;
    public MonoBehaviour mgr;

    public SimplePool(MonoBehaviour _mgr , Transform parent)
    {
        this.mgr = _mgr;
        this.mParent = parent;
    }
    /// <summary>
    /// 初始化一个新的池
    /// </summary>
    /// <param name="pre"></param>
    public virtual void AddPool<T>(T pre, System.Action createFinish, Action<IPool> initPrefab, int createNum = 10, int minCount = 1,float createInterval = 0.05f) where T : Component, IPool
    {
        // Calling AddPool again for a registered type reruns Init on the existing pool, adding
        // createNum more instances and replacing its prefab, minimum count and interval.
        if (mPrefabDic.ContainsKey(typeof(T)))
        {
            PrefabPool pool = mPrefabDic[typeof(T)];
            mgr.StartCoroutine(pool.Init<T>(pre, createFinish,  initPrefab, createNum, minCount , createInterval));
        }
        else
        {
            PrefabPool prefabPool = new PrefabPool(this,mParent);
            mgr.StartCoroutine(prefabPool.Init(pre, createFinish, initPrefab, createNum, minCount , createInterval));
            mPrefabDic.Add(typeof(T), prefabPool);
        }
    }

    public virtual void DestroyPool<T>()
    {
        if (mPrefabDic.ContainsKey(typeof(T)))
        {
            mPrefabDic[typeof(T)].OnDestroy();
            mPrefabDic.Remove(typeof(T));
        }
    }
    /// <summary>
    /// 拿到池中的对象 如果池中的对象不够的话 那么自动为你创建
    /// </summary>
    /// <returns></returns>
    public virtual T GetGo<T>(Action<IPool> useCallBack = null) where T : Component, IPool
    {
        // Returns null for an unregistered type instead of creating a pool.
        if (mPrefabDic.ContainsKey(typeof(T)))
        {
            return mPrefabDic[typeof(T)].Get(useCallBack) as T;
        }
        return null;
    }
    /// <summary>
    /// 用完回收
    /// </summary>
    /// <param name="pre"></param>
    public virtual void DesGo<T>(T pre) where T : Component, IPool
    {
        // The indexer throws KeyNotFoundException when T has no pool; T is the static type of the
        // argument, so an object passed through a variable of a base type looks up a different
        // key.
        if (pre != null && !mPrefabDic[typeof(T)].prefabPools.Contains(pre))
        {
            mPrefabDic[typeof(T)].Add<T>(pre);
        }
        else
        {
            // Null objects and objects already in the stack are not pushed, so a double return
            // cannot make one instance be handed out twice.
            if (mPrefabDic[typeof(T)].prefabPools.Contains(pre))
            {
                Log.Error("这个对象已经被回收过了 不能再次进行回收");
            }
            else
            {
                Log.Error("回收的对象为空");
            }
        }
    }

    public void OnDestroy()
    {
        foreach (PrefabPool item in mPrefabDic.Values)
        {
            if (mgr != null)
            {
                // StopAllCoroutines halts every coroutine on mgr, not only the prewarming ones; it
                // runs once per pool but only the first call has any effect.
                mgr.StopAllCoroutines();
            }
            item.OnDestroy();
        }
        mPrefabDic.Clear();
        // The dictionary is set to null, so every other method throws on this instance afterwards.
        mPrefabDic = null;
    }

}
