using UnityEngine;

/// <summary>
/// 出栏界面自身物品跳转倒计时控件
/// </summary>
public class SkipImageCommon : MonoBehaviour, IPool
{
    public resourcesSkip myScript;
    public FindComponent myComponent;
    public Transform SkipImage;
    public Vector3 offSize;
    private Vector3 oriPos;
    private bool isGuide;

    public void SetPos(Vector3 pos)
    {
        isGuide = false;
        // Scale follows the camera's orthographic size so the control keeps a steady screen size
        // when zooming: at size 3.5 the scale is 0.015.
        transform.localScale = Vector3.one * 0.015f * Camera.main.orthographicSize / 3.5f;
        oriPos = pos;
        // Moved one unit toward the camera so it draws in front of the plot.
        transform.position = oriPos - Vector3.forward;
        SkipImage.position = oriPos + Vector3.up * 0.5f;
        transform.GetChild(1).gameObject.SetActive(false);
        transform.GetChild(0).gameObject.SetActive(true);
    }

    public void SetArrowPos(Vector3 pos)
    {
        isGuide = true;
        transform.localScale = Vector3.one * 0.01f;
        oriPos = pos;
        transform.position = oriPos;
        transform.GetChild(1).position = pos;
        transform.GetChild(1).gameObject.SetActive(true);
        transform.GetChild(0).gameObject.SetActive(false);
    }

    public void OnCreate(SimplePool poolMgr, PrefabPool pool)
    { 

    }

    private void Update()
    {
        //点击新手引导界面，物品格子隐藏
        //新手引导时，点击出栏界面，仓库不再隐藏
        if (isGuide)
        {
            if (GameData.curPlayerModel == PlayerModel.FirendModel)
            {
                transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                transform.GetChild(1).gameObject.SetActive(true);
            }
        }

        // The second child is the guide arrow; when it is shown a fixed scale is used and the
        // arrow sits one unit above the plot.
        if (transform.GetChild(1).gameObject.activeSelf)
        {
            transform.localScale = Vector3.one * 0.01f;
            transform.GetChild(1).position = oriPos + Vector3.up * 1f;
        }
        else
        {
            transform.localScale = Vector3.one * 0.015f * Camera.main.orthographicSize / 3.5f;
            if (SkipImage != null)
            {
                //防止跳转时出栏界面被清除报错
                SkipImage.position = oriPos + offSize + Vector3.up * 0.5f;
            }
        }
    }

    public void RefreshSkipTime(TimeCallBack _action)
    {
        myScript.SetCallBack(_action);
    }

    public void OnUse()
    {
        gameObject.SetActive(true);
        // The offset is reset on every reuse so a pooled instance does not keep a previous
        // caller's offset.
        offSize = Vector3.zero;
    }

    public void OnDes()
    {
    }
}
