/*
 * Network-error popup whose confirm button either starts one reconnect attempt or closes the
 * popup. Initialize sets the message and can only switch reconnecting off. A click while
 * reconnecting is ignored, and HandleEvent clears that busy flag when any of the three subscribed
 * events arrives. After one attempt reconnectEnabled stays false, so the next accepted click hides
 * the popup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NetErrorUICtrl : UGUIUIBase, IEventListener
{
    public Text titleText;
    public Text contentText;
    public Button confirmButton;
    public Text confirmButtonText;

    private List<string> mFindNames = new List<string>(0);

    protected override List<string> FindNames
    {
        get { return mFindNames; }
    }

    private bool reconnectEnabled = true;

    private bool isReconnecting = false;

    public int EventProority
    {
        get { return 0; }
    }

    void Start()
    {
        titleText.text = TableMgr.GetLanguageValue(624);
        confirmButtonText.text = TableMgr.GetLanguageValue(302);
        // 5002, 5003 and 5004 are all subscribed here, so each of them reaches HandleEvent.
        NetMgr.Instance.AttachEventListener(5002, this);
        NetMgr.Instance.AttachEventListener(5003, this);
        NetMgr.Instance.AttachEventListener(5004, this);
    }

    public void Initialize(string errorMessage, bool reconnectEnabled)
    {
        contentText.text = errorMessage;
        // Once reconnectEnabled is false, a later call passing true cannot turn it back on:
        // Initialize(msg, false) then Initialize(msg, true) leaves it false.
        if (this.reconnectEnabled)
        {
            this.reconnectEnabled = reconnectEnabled;
        }
    }

    private void ConfirmButtonOnClick()
    {
        if (isReconnecting)
        {
            return;
        }
        if (reconnectEnabled)
        {
            // With no reachability the click does nothing, and the popup stays open with
            // reconnecting still enabled.
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                isReconnecting = true;
                reconnectEnabled = false;
                NetMgr.Instance.CloseSocketSliently();
                NetMgr.Instance.Reconnect();
            }
            
        }
        else
        {
            reconnectEnabled = false;
            UIMgr.Instance.HideUI(UIName);
        }
    }

    protected override void OnCreate()
    {
        confirmButton.onClick.AddListener(ConfirmButtonOnClick);
    }

    protected override void OnHide(object param1)
    {
    }

    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            case 5002:
            case 5004:
            case 5003:
                isReconnecting = false;
                break;
        }

        return false;
    }
}
