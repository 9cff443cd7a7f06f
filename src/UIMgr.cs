/*
 * Keeps one instance per UI name, created from a loaded prefab on first show, and a stack of shown
 * screens whose top is the current one. ShowUI pushes a screen unless it is already on top, HideUI
 * pops only the top, and both raise their events on a push or pop. Music volume is lowered for
 * some names on show and reinstated on every hide. Instance is set in Awake, so other code can
 * reach it only after that.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIMgr : EventNode
{
    public static UIMgr Instance { get; private set; }
    public event Action<string, UIBase> Event_UIShow;
    public event Action<string, UIBase> Event_UIHide;

    public Transform UIROOT;

    /// <summary>
    /// UI Collector
    /// </summary>
    private Dictionary<string, UIBase> mUIDic = new Dictionary<string, UIBase>();

    /// <summary>
    /// UI Stacks
    /// </summary>
    private Stack<KeyValuePair<string, UIBase>> UIStack = new Stack<KeyValuePair<string, UIBase>>();

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    void Update()
    {
    }

    /// <summary>
    /// Gets the UI via specified name
    /// </summary>
    /// <returns>The target existed UI, or null if there don't have one</returns>
    public UIBase GetUI(string uiName)
    {
        UIBase component = null;
        mUIDic.TryGetValue(uiName, out component);
        return component;
    }

    /// <summary>
    /// Gets the UI.
    /// </summary>
    /// <returns>The UI.</returns>
    /// <param name="uiName">User interface name.</param>
    public T GetUI<T>(string uiName) where T : UIBase
    {
        // The cast also yields null when the stored UI is not a T.
        UIBase component = null;
        mUIDic.TryGetValue(uiName, out component);
        return component as T;
    }

    /// <summary>
    /// Does nothing unless uiName is on the stack. Otherwise it hides screens from the top down
    /// until uiName is on top and still shown. With A,B,C (C on top), asking for A hides C, then B.
    /// </summary>
    public void PopUnitlMeetUI(string uiName, object param = null)
    {
        bool hasFind = false;
        foreach (var item in UIStack)
        {
            if (item.Key.Equals(uiName))
            {
                hasFind = true;
            }
        }
        if (hasFind)
        {
            KeyValuePair<string, UIBase> key = UIStack.Peek();
            // Each HideUI pops the top, so the loop ends once uiName surfaces. param goes to every
            // screen hidden on the way.
            while (key.Key != uiName)
            {
                HideUI(key.Key, param);
                key = UIStack.Peek();
            }
        }
    }

    public bool isOpenUI(string uiName)
    {
        UIBase component = null;
        mUIDic.TryGetValue(uiName, out component);
        // A screen counts as open only when its object is active both itself and in the hierarchy,
        // so one under an inactive parent is reported closed.
        if (component != null && component.CacheGameobject != null && component.CacheGameobject.activeSelf && component.CacheGameobject.activeInHierarchy)
        {
            return true;
        }
        return false;
    }

    public string GetCurrentOpenedUIName()
    {
        // An empty stack yields the literal string "null", not a null reference.
        return UIStack.Count > 0 ? UIStack.Peek().Key : "null";
    }

    public UIBase GetCurrentOpenedUI()
    {
        return UIStack.Count > 0 ? UIStack.Peek().Value : null;
    }

    public UIBase GetPreviousUI(UIBase currentUI)
    {
        // Stack enumeration runs from top to bottom, so the entry after currentUI is the one shown
        // before it. Returns null when currentUI is at the bottom or absent.
        using (var i = UIStack.GetEnumerator())
        {
            while (i.MoveNext())
            {
                if (i.Current.Value == currentUI)
                {
                    if (i.MoveNext())
                    {
                        return i.Current.Value;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            return null;
        }
    }

    public bool IsInHomePage()
    {
        if (UIStack.Count == 0)
        {
            return false;
        }
        return GetCurrentOpenedUIName().Equals("PanelInfoFloatUICtrl");
    }

    public int IsNotInHomePage()
    {
        // Returns the stack depth; zero means nothing is open.
        return UIStack.Count;
    }

    public void PopToHomePage()
    {
        // Nothing is hidden when the home page is not on the stack, but the lone sound is stopped
        // either way.
        PopUnitlMeetUI("PanelInfoFloatUICtrl");
        SoundMgr.Instance.StopAloneSound();
    }
    public void PopToViweFriendPage()
    {
        PopUnitlMeetUI("PanelFriendMainUI");
    }

    /// <summary>
    /// Shows the UI.
    /// </summary>
    /// <param name="uiName">User interface name.</param>
    /// <param name="type">Type.</param>
    /// <param name="param">Parameter.</param>
    public UIBase ShowUI(string uiName, Type type, object param = null)
    {
        UIBase component = null;
        DecBGMVolume(uiName);
        mUIDic.TryGetValue(uiName, out component);
        if (component != null)
        {
            // if the new trying to pop out is the same with current stack top
            // we will not push this item into stack
            bool isNewShowUi = (UIStack.Count == 0 ||
                                UIStack.Peek().Key != uiName);
            if (isNewShowUi)
            {
                UIStack.Push(new KeyValuePair<string, UIBase>(uiName, component));
            }

            // Show runs even when the screen is already on top, so a repeat call re-shows it with
            // the new param but raises no event.
            component.Show(param);

            if (isNewShowUi)
            {
                WelvaroDebug.Log("UIMgr", string.Format("UI {0} Push in", uiName), WelvaroDebug.SymbolType.Push);

                if (Event_UIShow != null)
                    Event_UIShow(uiName, component);
            }
        }
        else
        {
            // CreateUI builds and registers the instance, then calls back into this method, which
            // finds it and pushes it. The lookup that follows fetches it for the return.
            CreateUI(uiName, type, param);
            mUIDic.TryGetValue(uiName, out component);
        }
        return component;
    }

    public T ShowUI<T>(string uiName, object param = null) where T : UIBase
    {
        UIBase component = null;
        DecBGMVolume(uiName);
        mUIDic.TryGetValue(uiName, out component);
        if (component != null)
        {
            // if the new trying to pop out is the same with current stack top
            // we will not push this item into stack
            bool isNewShowUi = (UIStack.Count == 0 ||
                                UIStack.Peek().Key != uiName);

            if (isNewShowUi)
            {
                UIStack.Push(new KeyValuePair<string, UIBase>(uiName, component));
            }

            component.Show(param);

            if (isNewShowUi)
            {
                WelvaroDebug.Log("UIMgr", string.Format("UI {0} Push in", uiName), WelvaroDebug.SymbolType.Push);
                if (Event_UIShow != null)
                    Event_UIShow(uiName, component);
            }
        }
        else
        {
            // CreateUI<T> returns the instance and has already run ShowUI<T> on it.
            component = CreateUI<T>(uiName, param);
        }

        return component as T;
    }
    public void DecBGMVolume(string uiName)
    {
        // These names lower the music to 0.3, and the casino lowers it to 0. HideUI restores the
        // volume through BGMVolumeReinstate.
        if (uiName == "FactoryUI" || uiName == "PanelFarmUICtrl" || uiName == "PanelBlackUI" || uiName == "IntermediateOrderUI" || uiName == "PanelOilUICtrl" || uiName == "PanelOperahouseUI")
        {
            BGMMgr.Instance.BGMVolumeMinish(0.3f);
        }
        else if (uiName == "PanelCasino")
        {
            BGMMgr.Instance.BGMVolumeMinish(0);
        }
        // Checked separately from the names above: reconnect and loading stop the lone sound, and
        // loading also stops the music.
        if (uiName == "ReconnectUI" || uiName == "LoadingUI")
        {
            SoundMgr.Instance.StopAloneSound();
            if (uiName == "LoadingUI")
            {
                BGMMgr.Instance.StopBGM();
            }
        }
    }
    /// <summary>
    /// Hides the UI.
    /// Note that, it must call Hide in LIFO order, or there will be error
    /// </summary>
    /// <param name="uiName">User interface name.</param>
    public void HideUI(string uiName, object param = null)
    {
        // Only the top screen can be hidden. Any other name logs an error and leaves the stack
        // untouched.
        if (!GetCurrentOpenedUIName().Equals(uiName))
        {
            Log.Error(string.Format("UI : {0} want to pop from stack, but not on top", uiName));
            return;
        }

        UIBase ui = UIStack.Pop().Value;

        // hide ui
        ui.Hide(param);

        WelvaroDebug.Log("UIMgr", string.Format("UI {0} Pop up, current top : {1}", uiName, GetCurrentOpenedUIName()), WelvaroDebug.SymbolType.Pop);

        if (Event_UIHide != null)
            Event_UIHide(uiName, ui);

        // The volume is reinstated on every successful hide, whether or not the hidden screen had
        // lowered it.
        BGMMgr.Instance.BGMVolumeReinstate();
    }

    /// <summary>
    /// Deletes the UI.
    /// </summary>
    /// <param name="uiName">User interface name.</param>
    public void DeleteUI(string uiName)
    {
        UIBase component = null;
        mUIDic.TryGetValue(uiName, out component);
        if (component != null)
        {
            mUIDic.Remove(component.UIName);
            // Every entry for this instance is removed. Enumeration runs top to bottom, so the
            // filtered sequence is reversed and the constructor pushes bottom first, keeping the
            // old top on top. Removing B from A,B,C (C on top) gives A,C.
            UIStack = new Stack<KeyValuePair<string, UIBase>>(UIStack.Where(item => item.Value != component).Reverse());
            GameObject.Destroy(component.CacheGameobject);
        }
    }

    /// <summary>
    /// Creates the UI.
    /// </summary>
    /// <param name="uiName">User interface name.</param>
    private void CreateUI(string uiName, Type type, object param = null)
    {
        UIBase component = null;
        mUIDic.TryGetValue(uiName, out component);
        if (component == null)
        {
            // The prefab is loaded by uiName, so the resource name and the UI name must match.
            UnityEngine.Object asset = ResMgr.Instance.Load(uiName, typeof(GameObject));
            GameObject obj = GameObject.Instantiate(asset as GameObject);
            obj.gameObject.SetActive(false);
            // A script already on the prefab is reused; otherwise one of the requested type is
            // added.
            component = obj.GetComponent(type) as UIBase;
            if (component == null)
            {
                component = obj.AddComponent(type) as UIBase;
            }

            component.UIName = uiName;
            component.CacheGameobject.name = uiName;
            // Passing false keeps the prefab's local layout under UIROOT instead of its world
            // position.
            component.CacheTransform.SetParent(UIROOT, false);
            // The instance is registered before Create and ShowUI, so that call finds it and takes
            // the push-and-show path instead of creating it again.
            mUIDic[component.UIName] = component;
            component.Create();
            ShowUI(uiName, type, param);
        }
    }

    /// <summary>
    /// Same steps as CreateUI with T as the type. Returns the instance, whether new or already
    /// registered, cast to T.
    /// </summary>
    private T CreateUI<T>(string uiName, object param) where T : UIBase
    {
        UIBase component = null;
        mUIDic.TryGetValue(uiName, out component);
        if (component == null)
        {
            GameObject asset = (GameObject)ResMgr.Instance.Load(uiName, typeof(GameObject));
            GameObject obj = GameObject.Instantiate(asset);
            obj.gameObject.SetActive(false);
            component = obj.GetComponent(typeof(T)) as UIBase;
            if (component == null)
            {
                component = obj.AddComponent(typeof(T)) as UIBase;
            }

            component.UIName = uiName;
            component.CacheGameobject.name = uiName;
            component.CacheTransform.SetParent(UIROOT, false);
            mUIDic[component.UIName] = component;
            component.Create();
            ShowUI<T>(uiName, param);
        }

        return component as T;
    }
}
