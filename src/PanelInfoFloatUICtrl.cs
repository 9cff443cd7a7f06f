/*
 * Shows floating text animations in response to UI events. OnCreate registers the panel as an
 * event node and listener for two ids, and OnDestroy removes both registrations. Awake caches the
 * floatCtrl on the first child, and HandleEvent uses it. An add-float event plays the animation
 * only on the home page or while PanelFriendMainUI is the current UI, and a hide-all event stops
 * it at once.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class PanelInfoFloatUICtrl : UGUIUIBase , IEventListener
{
    /// <summary>
    /// These ids must match the ones senders raise, and the same two are listed in both OnCreate
    /// and OnDestroy.
    /// </summary>
    private const ushort UIMANAGER_ADD_FLOAT = 77;
    private const ushort HIDE_ALL_UI = 90;

    protected override System.Collections.Generic.List<string> FindNames
    {
        get { return mFindNames; }
    }

    protected override void OnUGUIComponentInit(FindComponent com)
    {

    }

    protected override void OnShow(object param1)
    {
        // Each show resets the game state to HomePage and enables multi-touch.
        GameData.GameState = GameState.HomePage;
        Input.multiTouchEnabled = true;
    }

    protected override void OnHide(object param1)
    {
    }

    protected override void OnCreate()
    {
        UIEventManger.Instance.AttachEventNode(this);
        AttachEventListener(new System.UInt16[]
        {
            UIMANAGER_ADD_FLOAT,
            HIDE_ALL_UI,
        }, this);
    }

    protected override void OnDestroy()
    {
        DetachEventListener(new System.UInt16[]
        {
            UIMANAGER_ADD_FLOAT,
            HIDE_ALL_UI,
        }, this);
        // The event manager instance may already be null during teardown, so the node detach is
        // guarded.
        if (UIEventManger.Instance != null)
        {
            UIEventManger.Instance.DetachEventNode(this);
        }
    }

    public List<string> mFindNames = new List<string>();
    private floatCtrl mFloatCtrl;

    void Awake()
    {
        // This expects the first child to carry floatCtrl.
        mFloatCtrl = transform.GetChild(0).GetComponent<floatCtrl>();
        GetComponent<Canvas>().sortingLayerName = "UI";
    }

    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        
        switch (id)
        {
            case UIMANAGER_ADD_FLOAT:
                if (UIMgr.Instance.IsInHomePage())
                {
                    GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
                    // The animation plays only when param2 is exactly a boxed Vector3; param1 is
                    // cast to string.
                    if (param2.GetType() == typeof(Vector3))
                    {
                        mFloatCtrl.PlayOutAnimate((string)param1, (Vector3)param2);
                    }
                }
                else if (UIMgr.Instance.GetCurrentOpenedUIName() == "PanelFriendMainUI")
                {
                    GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
                    if (param2.GetType() == typeof(Vector3))
                    {
                        mFloatCtrl.PlayOutAnimate((string)param1, (Vector3)param2);
                    }
                }
                break;
            case HIDE_ALL_UI:
                mFloatCtrl.stopNow();
                break;
        }
        // This returns false for every id, handled or not.
        return false;
    }
    public int EventProority
    {
        get
        {
            return 0;
        }
    }
}
