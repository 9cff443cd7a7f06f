/*
 * Shows a notice popup whose title, body and description come from language-table ids passed to
 * OnShow, with its mode taken from the last array element. In AbnormalInteraction mode the
 * checkmark object shows and closing hides the popup; in VersionValidation mode the description
 * shows instead and closing leaves the popup up. Either way the static close callback, shared by
 * every instance, runs after the close sound.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class InformUICtrl : UGUIUIBase
{
    public Text titleText;
    public Button closeButton;
    public Text infoText;
    public Text describeText;
    public GameObject duigou;

    //点击回调
    public static Del_InformUIButtonCallback Del_CloseButtonClick;

    public InformUI InformUIType = InformUI.AbnormalInteraction;

    private List<string> mFindNames = new List<string>(0);

    protected override List<string> FindNames
    {
        get { return mFindNames; }
    }

    void Start()
    {
    }

    private void CloseButtonOnClick()
    {
        SoundMgr.Instance.PlayOneShot("UI_close", 1);
        if(InformUIType == InformUI.AbnormalInteraction)
        {
             UIMgr.Instance.HideUI(UIName);
        }
        
        if(Del_CloseButtonClick != null)
        {
            Del_CloseButtonClick();
        }
    }

    protected override void OnCreate()
    {
        closeButton.onClick.AddListener(CloseButtonOnClick);
    }

    protected override void OnShow(object param1)
    {
        SoundMgr.Instance.PlayOneShot("UI_open", 1);
        if(param1 != null)
        {
            int[] idString = (int[])param1;

            // The array holds title, body and description language ids at indexes 0 to 2 and the
            // mode as its last element; string.Format fills any {0} placeholder in the body with
            // 0.
            SetContentText(TableMgr.GetLanguageValue(idString[0]), string.Format(TableMgr.GetLanguageValue(idString[1]),0), TableMgr.GetLanguageValue(idString[2]), (InformUI)idString[idString.Length - 1]);
        }  
    }

    public void SetContentText(string titleString, string infoString,string describeString , InformUI infoType)
    {
        titleText.text = titleString;
        infoText.text = infoString;
        // Turns literal backslash-n sequences from table text into real line breaks.
        infoText.text = infoText.text.Replace("\\n", "\n");
        // Any other mode value leaves InformUIType and the visibility of duigou and describeText
        // as they were.
        switch(infoType)
        {
            //异常交互
            case InformUI.AbnormalInteraction:
                InformUIType = InformUI.AbnormalInteraction;
                duigou.SetActive(true);
                describeText.gameObject.SetActive(false);
                break;
            //版本验证
            case InformUI.VersionValidation:
                describeText.text = describeString;
                InformUIType = InformUI.VersionValidation;
                duigou.SetActive(false);
                describeText.gameObject.SetActive(true);
                break;
        }
    }
}
