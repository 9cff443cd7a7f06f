/*
 * Shows the helper of one high-order box. When its AdvancedBoxData says help was requested and has
 * a nonzero helper ID, it shows the helper's head image and name, cut to five characters plus
 * "..."; otherwise the helper area is hidden. Assigning SelfData redraws at once. Start wires
 * pointer-down and pointer-up on the people icon, which raise events carrying boxIndex.
 * AdvancedBoxData is a plain holder of the box type, request flag, helper identity and thanks
 * flag.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using PRITANIA;

/// <summary>
/// 脚本作用：高级宝箱使用的脚本
/// </summary>
public class AdvancedBox : MonoBehaviour
{
    #region 字段

    /// <summary>
    /// 事件
    /// </summary>
    public System.Action<int> Event_OnPeopleIconTipDown;
    /// <summary>
    /// Raised on pointer up; unlike the down event, it carries no box index.
    /// </summary>
    public System.Action Event_OnPeopleIconTipUp;

    public Image playerIconImage;//玩家头像
    public Text PlayerNameText;//玩家名称
    public Image duiGou;//答谢勾勾的图片
    public Image PeopleIconTip;//人头图标

    public int boxIndex; //宝箱的索引

    private AdvancedBoxData selfData;//自己的数据

    /// <summary>
    /// The setter redraws immediately, so fill the data before assigning it.
    /// </summary>
    public AdvancedBoxData SelfData
    {
        get { return selfData; }
        set
        {
            selfData = value;
            InitSelfContent();
        }
    }
    #endregion

    //添加事件监听
    public void Start()
    {
        // The EventTrigger is added in Start, so the handlers are attached when the component
        // starts.
        var og = PeopleIconTip.gameObject.AddComponent<EventTrigger>();

        og.AddPointerDown(OnPeopleIconTipDown);

        og.AddPointerUp(OnPeopleIconTipUp);
    }

    #region 事件相关
    public void OnPeopleIconTipDown(BaseEventData eventData)
    {
        if (Event_OnPeopleIconTipDown != null)
        {
            // Passes boxIndex so that a shared listener can tell which box was pressed.
            Event_OnPeopleIconTipDown(boxIndex);
        }
    }

    public void OnPeopleIconTipUp(BaseEventData eventData)
    {
        if (Event_OnPeopleIconTipUp != null)
        {
            Event_OnPeopleIconTipUp();
        }
    }
    #endregion

    /// <summary>
    /// 初始化内容
    /// </summary>
    public void InitSelfContent()
    {
        // Help must be requested and a helper ID must be set before anything is shown.
        if (selfData.IsRequestHelp && selfData.HelperID != 0)
        {
            playerIconImage.transform.parent.gameObject.SetActive(true);

            // The thanks tick is hidden whenever a helper is shown; this method never shows it.
            duiGou.enabled = false;

            IconLoadCache.LoadHeadImage(selfData.HelperIcon, selfData.HelperUrl, playerIconImage, "picture_default");

            // Names longer than five characters keep their first five and get "...". For example,
            // "Alexander" becomes "Alexa...", while a name of exactly five characters is shown
            // unchanged.
            if (selfData.HelperName.Length > 5)//很长的话那么就长度没了之后显示省略号
            {
                string b = selfData.HelperName.Remove(5,
                    selfData.HelperName.Length - 5);

                PlayerNameText.text = b + "...";
            }
            else
            {
                PlayerNameText.text = selfData.HelperName;
            }
        }
        else
        {
            // Hides the icon's parent object when there is no helper to show.
            playerIconImage.transform.parent.gameObject.SetActive(false);
        }
    }
}

/// <summary>
/// 脚本作用：宝箱数据相关的脚本
/// </summary>
public class AdvancedBoxData
{
    public HIGH_ORDER_BOX_TYPE BoxType
    {
        get { return boxType; }
        set { boxType = value; }
    }

    public bool IsRequestHelp
    {
        get { return isRequestHelp; }
        set { isRequestHelp = value; }
    }

    public string HelperUrl
    {
        get { return helperUrl; }
        set { helperUrl = value; }
    }

    public int HelperIcon
    {
        get { return helperIcon; }
        set { helperIcon = value; }
    }

    public string HelperName
    {
        get { return helperName; }
        set { helperName = value; }
    }

    public int HelperID
    {
        get { return helperID; }
        set { helperID = value; }
    }

    public bool ThanksFlag
    {
        get { return thanksFlag; }
        set { thanksFlag = value; }
    }

    HIGH_ORDER_BOX_TYPE boxType;
    bool isRequestHelp;
    int helperID;
    string helperUrl;
    int helperIcon;
    string helperName;
    bool thanksFlag;
}
