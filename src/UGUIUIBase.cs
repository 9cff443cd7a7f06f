/*
 * After the base Create, every Canvas under the screen goes on the UI sorting layer at the depth
 * UIDef gives for UIName, with a plane distance taken from that order and the main camera.
 */
using UnityEngine;

public abstract class UGUIUIBase : UIBase
{
    protected Canvas[] mPanel = null;       

    public override void Create()
    {
        base.Create();
        mPanel = CacheTransform.GetComponentsInChildren<Canvas>();
        for (int i = 0; i < mPanel.Length; i++)
        {
            if (mPanel[i] != null)
            {
                mPanel[i].sortingLayerName = "UI";
                mPanel[i].sortingOrder = UIDef.GetDepth(UIName);
                mPanel[i].planeDistance = UIDef.GetPlaneDistance(mPanel[i].sortingOrder);
                mPanel[i].worldCamera = AppMgr.Instance.mainCamera;
            }
        }
    }

    protected override void OnInitComponent(FindComponent uiComponent)
    {
        OnUGUIComponentInit(uiComponent);
    }

    /// <summary>
    /// Subclass hook, reached through OnInitComponent; it is empty by default.
    /// </summary>
    protected virtual void OnUGUIComponentInit(FindComponent com)
    {

    }
}
