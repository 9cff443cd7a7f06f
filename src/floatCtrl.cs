/*
 * Drives floating text and icon popups. Two reusable text slots (index 0 and 1 of textAnim and
 * textRect) tween upward, and the Destroy coroutine hides them one second later. A pool of
 * icon/count children under lastTransform plays staggered rise animations for deleted items.
 * PlayAnimate and PlayOutAnimate use slot 0 if it is inactive, otherwise slot 1, and do nothing if
 * both are showing; their tweens and coroutines are kept in t and destroyRoutine so stopNow can
 * cancel them. Start must run before PlayDeleteAnimation or stopNow, because it builds the icon
 * arrays.
 */
using UnityEngine;
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections.Generic;

public struct infoStruct
{
    public List<int> infoList;//info结构列表
    public int Id;            //Id
    public Transform Sendtranfrom;//接收Transform
    public int PriceS;            //一整组的价格
    /// <summary>
    /// A list with more than one entry is read in groups of four, where element 0 is a product id
    /// and element 3 a count. PriceS becomes the sum of diamondPrices times count over groups with
    /// a positive count, replacing _PriceS. A null or single-entry list keeps _PriceS. Example:
    /// {A,x,y,2, B,x,y,0} with A priced 5 gives 10. The list length must be a multiple of four.
    /// </summary>
    public infoStruct(List<int> _List, int _Id, Transform _Sendtranfrom, int _PriceS = 0)
    {
        infoList = _List;
        Id = _Id;
        Sendtranfrom = _Sendtranfrom;
        PriceS = _PriceS;
        if (_List == null || _List.Count == 1)
            return;
        PriceS = 0;
        for (int i = 0; i < infoList.Count; i += 4)
        {
            //若不是点击得知，则按照Number计算价格
            if (_List[i + 3] > 0)
            {
                PriceS += TableMgr.Instance.GetProductinInfoById(_List[i]).diamondPrices * _List[i + 3];
            }
        }
    }
}
/// <summary>
/// 浮动UI控制器
/// </summary>
public class floatCtrl : MonoBehaviour
{
    public Text[] textRect;//摇晃文本控件
    public Animator[] textAnim;//摇晃文本动画器
    private Image[] deleteImage;//删除文本物体
    private Text[] deleteCount;//删除文本物体
    public Transform lastTransform;//摇晃文本挂载目标
    /// <summary>
    /// Move tweens of the two text slots, kept so that Destroy and stopNow can kill them.
    /// </summary>
    private Tweener[] t = new Tweener[2];
    private Coroutine[] destroyRoutine = new Coroutine[2];//每个槽位的隐藏计时协程
    public float high = 0.5f;//摇晃文本的偏移量

    /// <summary>
    /// Each child of lastTransform must have an Image and a Text on its second child. Both arrays
    /// are sized by the child count at start.
    /// </summary>
    void Start()
    {
        //初始化
        deleteImage = new Image[lastTransform.childCount];
        deleteCount = new Text[lastTransform.childCount];
        for (int i = 0; i < lastTransform.childCount; i++)
        {
            deleteImage[i] = lastTransform.GetChild(i).GetComponent<Image>();
            deleteCount[i] = deleteImage[i].transform.GetChild(1).GetComponent<Text>();
        }
    }
    void Update()
    { }
    /// <summary>
    /// Waits one second, kills the slot's move tween if g is one of the two text slots, then hides
    /// g. The 2 s move is therefore cut off halfway, and hiding g is what frees the slot for the
    /// next call.
    /// </summary>
    IEnumerator Destroy(GameObject g)
    {
        yield return Yielders.GetWaitForSeconds(1f);//延时1s
        if (g == textAnim[0].gameObject)
        {
            if (t[0] != null)
            {
                t[0].Kill();
            }
        }
        if (g == textAnim[1].gameObject)
        {
            if (t[1] != null)
            {
                t[1].Kill();
            }
        }
        g.SetActive(false);
    }
    //播放摇晃动画
    public void PlayAnimate(string indexLanguage, Vector3 pos, object o = null)
    {
        var Postion_Start = 0f;//初始的位置（Y）
        // Slot 0 is used only if it is free. Even then, the call is dropped while slot 1 is still
        // showing below local y 30.
        if (!textAnim[0].gameObject.activeSelf)
        {
            if (textAnim[1].gameObject.activeSelf)
            {
                if (textAnim[1].transform.localPosition.y < 30f)
                {
                    return;
                }
            }
            // Only x and y come from pos; the slot keeps its own z.
            textAnim[0].transform.position = new Vector3(pos.x, pos.y, textAnim[0].transform.position.z);
            Postion_Start = textAnim[0].transform.position.y;

            //动画的开始-------------
            if (o != null)
            {
                Vector3 ori = (Vector3)o;
                t[0] = textAnim[0].transform.DOLocalMoveY(ori.y + 30, 2f);
            }
            else
            {
                t[0] = textAnim[0].transform.DOLocalMoveY(Postion_Start + 30, 2f);
            }
            textRect[0].text = indexLanguage;
            textAnim[0].gameObject.SetActive(true);
            destroyRoutine[0] = StartCoroutine(Destroy(textAnim[0].gameObject));
            //------------------------
        }
        else if (!textAnim[1].gameObject.activeSelf)
        {
            if (textAnim[0].gameObject.activeSelf)
            {
                if (textAnim[0].transform.localPosition.y < 30f)
                {
                    return;
                }
            }
            textAnim[1].transform.position = new Vector3(pos.x, pos.y, textAnim[1].transform.position.z);
            Postion_Start = textAnim[1].transform.position.y;

            //动画的开始-------------
            if (o != null)
            {
                Vector3 ori = (Vector3)o;
                t[1] = textAnim[1].transform.DOLocalMoveY(ori.y + 30, 2f);
            }
            else
            {
                t[1] = textAnim[1].transform.DOLocalMoveY(Postion_Start + 30, 2f);
            }
            textRect[1].text = indexLanguage;
            textAnim[1].gameObject.SetActive(true);
            destroyRoutine[1] = StartCoroutine(Destroy(textAnim[1].gameObject));
            //------------------------
        }
    }

    /// <summary>
    /// Projects a world point through Camera.main to screen space, then back through the canvas's
    /// worldCamera. z comes from the canvas RectTransform's anchoredPosition3D, so the canvas needs
    /// a worldCamera.
    /// </summary>
    public static Vector3 WorldToUIPoint(Canvas canvas, Vector3 worldGo)
    {
        Vector3 screenPos = Camera.main.WorldToScreenPoint(worldGo);

        Vector3 vec;
        vec = canvas.worldCamera.ScreenToWorldPoint(screenPos);

        Vector3 uiPos = new Vector3(vec.x, vec.y, canvas.GetComponent<RectTransform>().anchoredPosition3D.z);

        return uiPos;
    }

    /// <summary>
    /// 播放摇晃动画_出场专用
    /// </summary>
    public void PlayOutAnimate(string indexLanguage, Vector3 pos)
    {
        // The target scale is the orthographic size divided by 3.5, so size 7 gives scale 2. This
        // is the same rule scaleCtr applies every frame.
        var scaleV = Vector3.one * Camera.main.orthographicSize / 3.5f;
        var Postion_Start = 0f;//初始的位置（Y）
        if (!textAnim[0].gameObject.activeSelf)
        {
            textAnim[0].transform.position = new Vector3(pos.x, pos.y + 2f, textAnim[0].transform.position.z);
            // The slot starts at zero scale with scaleCtr disabled, so the 0.2 s pop-in tween is
            // not overwritten each frame. scaleCtr is turned back on when the tween completes.
            textAnim[0].transform.localScale = Vector3.zero;
            textAnim[0].GetComponent<scaleCtr>().enabled = false;
            Postion_Start = textAnim[0].transform.position.y;

            // The slot starts 2 units above pos and rises by high world units over 2 s, though
            // Destroy hides it after 1 s.
            t[0] = textAnim[0].transform.DOMoveY(Postion_Start + high, 2f);
            textAnim[0].transform.DOScale(scaleV, 0.2f).OnComplete(() =>
            {
                textAnim[0].GetComponent<scaleCtr>().enabled = true;
            });

            textRect[0].text = indexLanguage;
            textAnim[0].gameObject.SetActive(true);
            destroyRoutine[0] = StartCoroutine(Destroy(textAnim[0].gameObject));
        }
        else if (!textAnim[1].gameObject.activeSelf)
        {
            textAnim[1].transform.position = new Vector3(pos.x, pos.y + 2f, textAnim[1].transform.position.z);
            textAnim[1].transform.localScale = Vector3.zero;
            textAnim[1].GetComponent<scaleCtr>().enabled = false;
            Postion_Start = textAnim[1].transform.position.y;

            t[1] = textAnim[1].transform.DOMoveY(Postion_Start + high, 2f);
            textAnim[1].transform.DOScale(scaleV, 0.2f).OnComplete(() =>
            {
                textAnim[1].GetComponent<scaleCtr>().enabled = true;
            });

            textRect[1].text = indexLanguage;
            textAnim[1].gameObject.SetActive(true);
            destroyRoutine[1] = StartCoroutine(Destroy(textAnim[1].gameObject));
        }
    }
    /// <summary>
    /// Both pending Destroy coroutines are stopped first, so neither can hide a slot later; then
    /// both slots are hidden and their tweens killed. The icon loop count comes from this
    /// transform's last child while the index goes into deleteImage, so that child must have no
    /// more children than lastTransform.
    /// </summary>
    public void stopNow()
    {
        //强制摧毁所有channel
        if (destroyRoutine[0] != null) StopCoroutine(destroyRoutine[0]);
        if (destroyRoutine[1] != null) StopCoroutine(destroyRoutine[1]);
        destroyRoutine[0] = null;
        destroyRoutine[1] = null;
        textAnim[0].gameObject.SetActive(false);
        textAnim[1].gameObject.SetActive(false);
        Transform trans = transform.GetChild(transform.childCount - 1);
        if (t[0] != null)
        {
            t[0].Kill();//强制杀掉动画
        }
        if (t[1] != null)
        {
            t[1].Kill();//强制杀掉动画
        }
        for (int i = 0; i < trans.childCount; i++)
        {
            deleteImage[i].gameObject.SetActive(false);
        }
    }
    //删除中心播放动画
    public void PlayDeleteAnimation(List<DeleteMessage> stuctDelete, Vector3 pos)
    {
        // A single message with count 0 plays nothing.
        if (stuctDelete.Count == 1)
        {
            if (stuctDelete[0].count == 0)
            {
                return;
            }
        }
        Image[] itemList = new Image[stuctDelete.Count];
        Text[] countList = new Text[stuctDelete.Count];
        int temp = 0;
        // Takes up to stuctDelete.Count inactive icons in order. If fewer are free, the remaining
        // entries stay null and are skipped below.
        for (int i = 0; i < deleteImage.Length; i++)
        {
            if (!deleteImage[i].gameObject.activeSelf)
            {
                if (temp < itemList.Length)
                {
                    itemList[temp] = deleteImage[i];
                    countList[temp] = deleteCount[i];
                    temp++;
                }
            }
        }
        var Postion_Start = 0f;//初始的位置（Y）
        for (int i = 0; i < stuctDelete.Count; i++)
        {
            // Ids 150016, 150017, 150027 and 150099 show their product icon with the bare count.
            // Any other id hides the icon and shows its language text, a dash and the count.
            if (itemList[i] != null && !itemList[i].gameObject.activeSelf)
            {
                if (stuctDelete[i].stuffID == 150016 || stuctDelete[i].stuffID == 150017 || stuctDelete[i].stuffID == 150027 || stuctDelete[i].stuffID == 150099)
                {
                    itemList[i].enabled = true;
                    itemList[i].sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(stuctDelete[i].stuffID.ToString());

                    countList[i].text = stuctDelete[i].count.ToString();
                }
                else
                {
                    itemList[i].enabled = false;
                    countList[i].text = TableMgr.GetLanguageValue(stuctDelete[i].stuffID) + "-" + stuctDelete[i].count.ToString();
                }
                itemList[i].SetNativeSize();
                itemList[i].transform.position = new Vector3(pos.x, pos.y, itemList[i].transform.position.z);
                Postion_Start = pos.y;
                //单个动画的播放
                moveFun(i, Postion_Start, itemList[i].gameObject);

                //动画结束
                if (Event_DeleteAnimationOver != null)
                {
                    Event_DeleteAnimationOver(stuctDelete[i]);
                }
            }
        }
    }
    //单个动画的播放
    void moveFun(int i, float upOffset, GameObject g)
    {
        upOffset = g.transform.localPosition.y;
        g.transform.DOLocalMoveY(upOffset + 45f, 2f).SetDelay(i * 0.5f * 0.5f).OnStart(() =>
            {
                g.SetActive(true);
            }).OnComplete(() =>
            {
                //销毁节点
                g.SetActive(false);
            });
    }

    /// <summary>
    /// Static, so subscribers are shared by every floatCtrl instance.
    /// </summary>
    public static Action<DeleteMessage> Event_DeleteAnimationOver;
}
/// <summary>
/// 掉落文本消息结构体
/// </summary>
public struct DeleteMessage
{
    public int count;
    public int stuffID;
    public DeleteMessage(int _count, int _struffID)
    {
        count = _count;
        stuffID = _struffID;
    }
}
public class scaleCtr : MonoBehaviour
{
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        // Each frame the scale is set to orthographicSize / 3.5, so a size of 3.5 gives scale 1
        // and the object keeps a steady on-screen size as the camera zooms.
        transform.localScale = Vector3.one * Camera.main.orthographicSize / 3.5f;
    }
}
