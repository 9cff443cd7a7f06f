using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 歌剧院界面 (prefab "PanelOperahouseUI"). A show is a video: when it has played, one of the theatre
/// rewards (THEATRE_REWARD_TYPE 1-7) is drawn and handed to OperahouseSystem as its GetBuff event,
/// which sends 391. The screen shows what OperahouseSystem reports on UIEventManger (GetInitDater,
/// UpdateBuff, OverBuff): the wait until the next show and the buff running. When the server takes
/// the show, the random reward (type 1) goes to the warehouse.
/// </summary>
public class PanelOperahouseUICtrl : UGUIUIBase, IEventListener
{
    public Button showButton;
    public Button closeButton;
    public Text timeText;
    public Text buffText;

    private static readonly ushort[] mEventIds =
    {
        (ushort)OperahouseEnum.GetInitDater,
        (ushort)OperahouseEnum.UpdateBuff,
        (ushort)OperahouseEnum.OverBuff
    };

    public int EventProority
    {
        get { return 0; }
    }

    protected override void OnCreate()
    {
        showButton.onClick.AddListener(OnShowButtonClick);
        closeButton.onClick.AddListener(OnCloseButtonClick);
    }

    protected override void OnShow(object param1)
    {
        UIEventManger.Instance.AttachEventListener(mEventIds, this);
        OperahouseSystem.Event_GetBuff += OnGetBuff;
        OperahouseSystem.instance.SendEvent((int)OperahouseEnum.GetInitDater);
    }

    protected override void OnHide(object param1)
    {
        UIEventManger.Instance.DetachEventListener(mEventIds, this);
        OperahouseSystem.Event_GetBuff -= OnGetBuff;
    }

    /// <summary>Plays the show; a new one starts only when the last one's wait is over.</summary>
    void OnShowButtonClick()
    {
        if (OperahouseSystem.instance.JiShiOpen != null && OperahouseSystem.instance.JiShiOpen.GetRemainingTime() > 0f)
        {
            return;
        }
        SoundMgr.Instance.PlayOneShot("UI_click");
        GameSystem.ShowUnityVideo(delegate
        {
            OperahouseSystem.instance.SendEvent((int)OperahouseEnum.GetBuff, Random.Range(1, 8));
        });
    }

    void OnCloseButtonClick()
    {
        SoundMgr.Instance.PlayOneShot("UI_close");
        UIMgr.Instance.HideUI(UIName);
    }

    /// <summary>The server took the show: a random-reward show gives its product.</summary>
    void OnGetBuff(int buffType)
    {
        if (buffType == (int)RALREREL.THEATRE_REWARD_TYPE.THEATRE_TYPE_RANDOM_REWARD && OperahouseSystem.instance.RewardID.Key != 0)
        {
            WarehouseModel.AddItemWithFlyAnimation(OperahouseSystem.instance.RewardID.Key, OperahouseSystem.instance.RewardID.Value, showButton.transform.position);
        }
    }

    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        OperahouseSystemStruct state = (OperahouseSystemStruct)param1;
        timeText.text = state.OverTime > 0f ? new System.TimeSpan(0, 0, (int)state.OverTime).ToString() : string.Empty;
        buffText.text = state.Continuous > 0f ? state.BuffType.ToString() : string.Empty;
        showButton.interactable = state.OverTime <= 0f;
        return false;
    }
}
