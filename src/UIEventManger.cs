/*
 * Singleton event node that joins EntranceSceneCtrl on Start, listens for the shop-close UI event,
 * and removes both links on destroy.
 */
using UnityEngine;

public class UIEventManger : EventNode, IEventListener
{
    public static UIEventManger Instance { get; private set; }

    private PanelTheShopUICtrl shopUICtrl;
    public enum EventType { Trade_CompleteOrderSendEvent = 79, System_TradeConfirmEvent = 84 }

    public int EventProority
    {
        get
        {
            return 0;
        }
    }

    /// <summary>
    /// Returns false for every id; neither shop case does any work here.
    /// </summary>
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            case (int)UIEvents.Event_TheShopUI_Open:
                break;
            case (int)UIEvents.Event_TheShopUI_Close:
                break;

        }

        return false;
    }

    void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        EntranceSceneCtrl.Instance.AttachEventNode(this);

        AttachEventListener(new ushort[] { (ushort)UIEvents.Event_TheShopUI_Close }, this);
    }

    void OnDestroy()
    {
        Instance = null;

        DetachEventListener(new ushort[] { (ushort)UIEvents.Event_TheShopUI_Close }, this);
        // The scene controller may already be gone during teardown, so the detach runs only if it
        // still exists.
        if (EntranceSceneCtrl.Instance)
            EntranceSceneCtrl.Instance.DetachEventNode(this);

    }
}
