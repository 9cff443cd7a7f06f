/*
 * Shows a titled info dialog that its close button hides through UIMgr; it looks up no names
 * through FindNames.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class CompareDataUnEqualUI:UGUIUIBase
{
    public Text titleText;
    public Button closeButton;
    public Text infoText;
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
        UIMgr.Instance.HideUI(UIName);
    }

    protected override void OnCreate()
    {
        // The close listener is registered once, when the UI is created.
        closeButton.onClick.AddListener(CloseButtonOnClick);
    }
	
}
