/*
 * Holds the inactive instances of one prefab as a stack of IPool and grows it on demand. Init is a
 * coroutine that prewarms the stack one instance per interval, Get pops or creates an instance and
 * then calls OnUse, and Add calls OnDes and pushes the object back. Each instance is given the
 * owning SimplePool and this pool through OnCreate, and all of them live under the shared parent
 * transform.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class PrefabPool
{
    Transform mParent;
    SimplePool poolMgr;
    int mMinConut;
    public Stack<IPool> prefabPools = new Stack<IPool>();
    IPool mPrefab;

    float mCreateInterval;
    System.Action mCrentaFinish;
    Action<IPool> mInitPrfab;

    public PrefabPool(SimplePool _poolMgr , Transform parent)
    {
        this.poolMgr = _poolMgr;
        this.mParent = parent;
    }
    /// <summary>
    /// Must run as a coroutine: each instance is created, pushed and passed to initPrfab, then the
    /// routine waits createInterval seconds, so createNum 10 at 0.05 takes about half a second
    /// before createFinish is called.
    /// </summary>
    public IEnumerator Init<T>(T pre, System.Action createFinish,Action<IPool> initPrfab, int createNum = 10, int minCount = 1,float createInterval = 0.05f) where T : Component, IPool
    {
        this.mCreateInterval = createInterval;
        this.mCrentaFinish = createFinish;        
        this.mMinConut = minCount;
        this.mPrefab = pre;

        for (int i = 0; i < createNum; i++)
        {
            IPool prefabPool = CreateGo();
            prefabPools.Push(prefabPool);
            if(initPrfab != null)
            {
                initPrfab(prefabPool);
            }
            yield return new WaitForSeconds(this.mCreateInterval);
        }
        if (this.mCrentaFinish != null)
        {
            this.mCrentaFinish();
        }
        yield break;
    }

    /// <summary>
    /// No duplicate check here; SimplePool.DesGo rejects objects already in the stack before
    /// calling this.
    /// </summary>
    public void Add<T>(T pre) where T : Component, IPool
    {
        pre.OnDes();//回收对象时做一些处理
        pre.gameObject.SetActive(false);
        if (pre.transform.parent != mParent)
        {
            // Passing false keeps the local transform values rather than the world position when
            // reparenting.
            pre.transform.SetParent(mParent ,false);
        }
        prefabPools.Push(pre);
    }

    void ClearNullIPool()
    {
        List<IPool> poolList = new List<IPool>();
        for (int i = 0; i < prefabPools.Count; i++)
        {
            // The Component cast uses Unity's null comparison, so entries whose object was
            // destroyed count as null and are dropped.
            if(prefabPools.ToArray()[i] != null && prefabPools.ToArray()[i] as Component != null)
            {
                poolList.Add(prefabPools.ToArray()[i]);
            }
        }
        if(poolList.Count != prefabPools.Count)
        {
            prefabPools.Clear();
            // ToArray lists the top of the stack first, so pushing back in that order reverses the
            // stack.
            for (int i = 0; i < poolList.Count; i++)
            {
                prefabPools.Push(poolList[i]);
            }

        }
    }

    public IPool Get(Action<IPool> useCallBack)
    {
        ClearNullIPool();
        IPool obj = null;
        // Pops only while more than mMinConut remain: with minCount 1 and one object left, a new
        // instance is created instead, so Get never takes the stack below minCount.
        if (prefabPools.Count > mMinConut)
        {
            obj = prefabPools.Pop();
        }
        else
        {
            obj = CreateGo();
        }

        // CreateGo returns null when there is no parent; then neither callback nor OnUse runs and
        // null is returned.
        if(obj != null)
        {
            if (useCallBack != null)
            {
                useCallBack(obj);
            }
            obj.OnUse();//开始使用的时候做一些处理
        } 
        return obj;
    }

    public void OnDestroy()
    {
        if (mParent != null)
        {
            GameObject.Destroy(mParent);
        }
        if (mPrefab != null)
        {
            mPrefab = null;
        }
        if(prefabPools!= null)
        {
            prefabPools.Clear();
            // After this, Add and Get throw because the stack is null.
            prefabPools = null;
        }
    }
    IPool CreateGo()
    {
        if(mParent == null)
        {
            Debug.LogError("创建对戏失败，父对象 为空不能创建");
            return null;
        }
        // Cloning through the component copies its whole GameObject; it is deactivated before
        // being parented, and Get does not reactivate it itself.
        Component go = GameObject.Instantiate(mPrefab as Component);
        go.gameObject.SetActive(false);
        go.transform.SetParent(mParent);
        IPool pool = go as IPool;
        pool.OnCreate(poolMgr ,this);
        return pool;
    }
}
