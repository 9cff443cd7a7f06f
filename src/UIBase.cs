using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of every screen that UIMgr shows. UIMgr creates the screen once (Create), then Show and
/// Hide switch it on and off; the screens fill in the OnCreate/OnShow/OnHide hooks. Create first
/// hands each child named in FindNames to OnInitComponent, wrapped in a FindComponent.
/// </summary>
public abstract class UIBase : EventNode
{
    private GameObject mCacheGameobject;
    private Transform mCacheTransform;
    private List<Action<UIBase>> mOneShotCloseListeners = new List<Action<UIBase>>();

    public string UIName { get; set; }

    public GameObject CacheGameobject
    {
        get
        {
            if (mCacheGameobject == null)
            {
                mCacheGameobject = gameObject;
            }
            return mCacheGameobject;
        }
    }

    public Transform CacheTransform
    {
        get
        {
            if (mCacheTransform == null)
            {
                mCacheTransform = transform;
            }
            return mCacheTransform;
        }
    }

    /// <summary>
    /// True while the screen is shown.
    /// </summary>
    public bool IsActive
    {
        get
        {
            return CacheGameobject.activeSelf && CacheGameobject.activeInHierarchy;
        }
    }

    /// <summary>
    /// Names of the children handed to OnInitComponent when the screen is created.
    /// </summary>
    protected virtual List<string> FindNames
    {
        get
        {
            return new List<string>();
        }
    }

    public virtual void Create()
    {
        List<string> names = FindNames;
        if (names != null)
        {
            for (int i = 0; i < names.Count; i++)
            {
                Transform child = FindChild(CacheTransform, names[i]) ?? CacheTransform.Find(names[i]);
                if (child == null)
                {
                    Log.Warning(string.Format("UI {0} has no child named {1}", UIName, names[i]));
                    continue;
                }
                FindComponent com = child.GetComponent<FindComponent>();
                if (com == null)
                {
                    com = child.gameObject.AddComponent<FindComponent>();
                }
                com.InitData();
                OnInitComponent(com);
            }
        }
        OnCreate();
    }

    public virtual void Show(object param1)
    {
        CacheGameobject.SetActive(true);
        OnShow(param1);
    }

    /// <summary>
    /// Hides the screen, then calls and forgets the listeners added by AddOneShotCloseListener.
    /// </summary>
    public virtual void Hide(object param1)
    {
        OnHide(param1);
        CacheGameobject.SetActive(false);
        if (mOneShotCloseListeners.Count > 0)
        {
            Action<UIBase>[] listeners = mOneShotCloseListeners.ToArray();
            mOneShotCloseListeners.Clear();
            for (int i = 0; i < listeners.Length; i++)
            {
                listeners[i](this);
            }
        }
    }

    /// <summary>
    /// The listener is called once, the next time this screen is hidden.
    /// </summary>
    public void AddOneShotCloseListener(Action<UIBase> listener)
    {
        mOneShotCloseListeners.Add(listener);
    }

    protected virtual void OnInitComponent(FindComponent uiComponent)
    {
    }

    protected virtual void OnCreate()
    {
    }

    protected virtual void OnShow(object param1)
    {
    }

    protected virtual void OnHide(object param1)
    {
    }

    protected virtual void OnDestroy()
    {
    }

    /// <summary>
    /// Depth-first search of the children (inactive ones included) for the first with that name.
    /// </summary>
    private static Transform FindChild(Transform root, string name)
    {
        for (int i = 0; i < root.childCount; i++)
        {
            Transform child = root.GetChild(i);
            if (child.name == name)
            {
                return child;
            }
            Transform found = FindChild(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
