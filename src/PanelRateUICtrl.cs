/*
 * Drives a rate-the-app popup. Each component passed to OnUGUIComponentInit is matched by its
 * GameObject name against mFindNames, and the match fills localized texts, stores the star row or
 * wires a click handler. Showing the panel plays an appear animation in which the dark backdrop
 * fades in with the panel's scale, and then the stars pop in one after another. The rate area
 * calls the rating SDK and closes the panel, and the later button only closes it. Hiding the panel
 * sends the RateUs player event either way.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;	

public class PanelRateUICtrl : UGUIUIBase
{
    #region 界面组件变量
    FindComponent mratePanel;
    Text mrateDes;
    Text mrateText;
    Text mlateText;
    Text mrateTitle;

    /// <summary>
    /// The index checks in OnUGUIComponentInit depend on this order, so reordering or renaming
    /// entries here rewires the handlers.
    /// </summary>
    public List<string> mFindNames = new List<string>()   //  查找组件用的名字
    {
        "backgroundMask",
        "ratePanel",
        "rateDes",
        "ClickArea",
        "rateText",
        "later",
        "lateText",
        "rateTitle"
    };
    /// <summary>
    /// Filled from the children of ratePanel in child order, and StartsAnim tweens every slot.
    /// </summary>
    GameObject[] myStars = new GameObject[5];
    #endregion

    #region 界面组件初始化
    protected override void OnUGUIComponentInit(FindComponent com)
    {
        if (com.CacheGameobject.name == mFindNames[0])
        {
            // The backdrop gets a handler that does nothing, so tapping outside the panel does not
            // close it.
            com.GetListener().onClick = NullFun;
        }
        else if(com.CacheGameobject.name == mFindNames[1])
        {
            mratePanel = com;
            for(int i = 0; i < mratePanel.transform.childCount; ++i)
            {
                myStars[i] = mratePanel.transform.GetChild(i).gameObject;
            }
        }
        else if (com.CacheGameobject.name == mFindNames[2])
        {
            mrateDes = com.YKText;
            mrateDes.text = TableMgr.GetLanguageValue(LanguageEnum.RateTips1);
        }
        else if (com.CacheGameobject.name == mFindNames[3])
        {
            com.GetListener().onClick = RateUs;
        }
        else if (com.CacheGameobject.name == mFindNames[4])
        {
            mrateText = com.YKText;
            mrateText.text = TableMgr.GetLanguageValue(LanguageEnum.RateTips2);
        }
        else if (com.CacheGameobject.name == mFindNames[5])
        {
            com.GetListener().onClick = CloseThisUI;
        }
        else if (com.CacheGameobject.name == mFindNames[6])
        {
            mlateText = com.YKText;
            mlateText.text = TableMgr.GetLanguageValue(LanguageEnum.RateTips4);
        }
        else if (com.CacheGameobject.name == mFindNames[7])
        {
            mrateTitle = com.YKText;
            mrateTitle.text = TableMgr.GetLanguageValue(LanguageEnum.RateTips3);
        }
    }

    protected override List<string> FindNames
    {
        get
        {
            return mFindNames;
        }
    }
    #endregion
    #region 界面初始化
    protected override void OnCreate()
    {

    }
    #endregion

    #region 界面显示
    protected override void OnShow(object param1)
    {
        SoundMgr.Instance.PlaySound("UI_open", false);

        UIAppearAnimation component = GetComponent<UIAppearAnimation>();
        component.PlayAnimation(UIAppearAnimationEnum.BigToScale).OnStart(() => {
            transform.GetChild(0).gameObject.SetActive(true);
        })
        .OnUpdate(() =>
        {
            // Backdrop alpha follows the x scale of the second child, capped at 171/255 (about
            // 0.67): a scale of 0.5 gives alpha 0.5, and any scale of 0.67 or more gives the cap.
            transform.GetChild(0).GetComponent<Image>().color = new Color(0, 0, 0, Mathf.Clamp(transform.GetChild(1).transform.localScale.x, 0, 171f/255));
        })
        .OnComplete(() =>
        {
            StartsAnim();
        });
    }

    void StartsAnim()
    {
        for (int i = 0; i < myStars.Length; ++i)
        {
            // Star i starts after 0.3 + 0.1·i seconds, so star 0 starts at 0.3 s and star 4 at 0.7
            // s, each scaling to full size with an overshooting ease over 0.2 s.
            myStars[i].transform.DOScale(Vector3.one, 0.2f).SetDelay(i * 0.1f + 0.3f).SetEase(Ease.OutBack);
            myStars[i].GetComponent<Image>().DOColor(Color.white, 0.2f).SetDelay(i * 0.1f + 0.3f);
        }
    }
    #endregion
    #region 界面隐藏
    protected override void OnHide(object param1)
    {
        // Runs on every hide, whether the player rated or chose later.
        PlayerDate.Instance.SendEvent(PlayerEvent.RateUs);
    }
    #endregion

    #region 按钮事件
    public void RateUs(GameObject go)
    {
        SoundMgr.Instance.PlayOneShot("UI_tap");

        SdkToU3d.RateUs();
        // Closes through the same path as the later button, so the close sound and the RateUs
        // event follow the SDK call.
        CloseThisUI(null);
    }

    public void OnPublicClick(GameObject go)
    {
    }

    void OnPublicPress(GameObject go, bool state)
    {
    }

    void CloseThisUI(GameObject go)
    {
        SoundMgr.Instance.PlayOneShot("UI_close");
        UIMgr.Instance.HideUI(UIName);
    }

    void NullFun(GameObject go)
    {

    }
    #endregion
}
