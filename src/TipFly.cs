/*
 * Pooled flying reward tip on a UI canvas. SetImageAndText fills the icon and amount text, lays
 * them out and places the icon at the start point. MoveToTagert then lights up the main UI,
 * configures the canvas and runs a DOTween sequence that flies the icon to the end point. When the
 * sequence completes, the tip plays a sound, returns to the pool and reports the finished message
 * through PanelMainUICtrl.Event_TipFlyMoveOver. CallDelegate invokes Delegate_MainUI_LightUp
 * without a null check, so the delegate must be bound before MoveToTagert.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;

public class TipFly : MonoBehaviour, IEventListener, IPool
{
    public const float BASIC_MOVE_TIME = 1.5f; //基础移动时间
    public const float BASIC_DISTANCE = 1530;  //基础移动距离

    /// <summary>
    /// CallDelegate calls this with pairs of integer codes, such as (5, 0) for gold.
    /// </summary>
    public Action<int, int> Delegate_MainUI_LightUp;

    public TipFlyMessage selfMessage;
    private SimplePool mSimplePool;

    public Image tipImage;
    public Text tipText;
    public RectTransform rectTransform;
    public Canvas canvas;

    /// <summary>
    /// The priority is fixed at 0, and HandleEvent ignores every event and returns false.
    /// </summary>
    public int EventProority
    {
        get
        {
            return 0;
        }
    }
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        return false;
    }

    public void OnCreate(SimplePool poolMgr, PrefabPool pool)
    {
        mSimplePool = poolMgr;
    }

    public void OnDes()
    { }

    public void OnUse()
    {
        gameObject.SetActive(true);
        // The icon stays hidden until SetImageAndText has filled it and placed it.
        tipImage.gameObject.SetActive(false);
    }

    public void DesGameObject()
    {
        // The tip goes back to the pool before the finished event fires. Listeners then get the
        // message this tip carried.
        mSimplePool.DesGo(this);

        if (PanelMainUICtrl.Event_TipFlyMoveOver != null)
        {
            PanelMainUICtrl.Event_TipFlyMoveOver(selfMessage);
        }

        tipImage.rectTransform.localPosition = Vector3.zero;
        tipImage.rectTransform.localScale = Vector3.one;
    }

    public void SetImageAndText(TipFlyMessage message)
    {
        // The product icon atlas is tried first, and the GUI atlas is used only when no product
        // icon has that name.
        Sprite sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(message.name);
        if (sprite == null)
        {
             sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName(message.name);
        }
            tipImage.sprite = sprite;
        //  设置图像大小
        tipImage.rectTransform.sizeDelta = message.imageSize;
        //  设置图像显示属性
        tipImage.preserveAspect = true;

        //  判断数量是否为 0
        if (message.mount != 0)
        {
            // A nonzero amount of 3 shows "+ 3h" for the order-plane time reward and "x 3" for
            // everything else. An amount of 0 hides the text.
            if (message.name == "OrderPlane_RemoveTime")
            {
                tipText.text = "+ " + message.mount + "h";
            }
            else
            {
                tipText.text = "x " + message.mount;
            }

            //  显示文本
            tipText.gameObject.SetActive(true);
        }
        //  数量为 0
        else
        {
            //  隐藏文本
            tipText.gameObject.SetActive(false);
        }

        // 是否是宝箱
        if (message.isGiftBox)
        {
            // For gift boxes the text sits below the icon, half the icon's height plus half the
            // text's height down. For example, a 60-high icon and a 30-high text give -45.
            // Diamonds also shift by Diamond_Offset (-8) on x.
            float setionOffsetY = (tipImage.rectTransform.sizeDelta.y / 2) + (tipText.rectTransform.sizeDelta.y / 2);
            if (message.name == TipFlyManager.TipFly_Diamond)
            {
                tipText.rectTransform.anchoredPosition = new Vector2(TipFlyManager.Diamond_Offset, -setionOffsetY);
            }
            else
            {
                tipText.rectTransform.anchoredPosition = new Vector2(0, -setionOffsetY);
            }
        }
        // 不是宝箱
        else
        {
            // Otherwise the text sits to the right of the icon. For example, a 100-wide icon and
            // an 80-wide preferred text give an x offset of 90.
            float offsetX = (tipImage.rectTransform.sizeDelta.x / 2) + (tipText.preferredWidth / 2);
            tipText.rectTransform.anchoredPosition = new Vector2(offsetX, 0);
        }

        selfMessage = message;

        //  设置初始位置
        Vector2 localPos = ComUtil.WorldToCanvasPosition(rectTransform, AppMgr.Instance.mainCamera, selfMessage.startPosition);
        tipImage.rectTransform.anchoredPosition = localPos;
        //  设置初始大小
        tipImage.rectTransform.localScale = Vector3.one;

        tipImage.gameObject.SetActive(true);
    }

    public void MoveToTagert(float delayTime, AnimationCurve curve = null)
    {
        CallDelegate();

        // Both ends are worked out again at launch with the current main camera.
        Vector2 localPos = ComUtil.WorldToCanvasPosition(rectTransform, AppMgr.Instance.mainCamera, selfMessage.startPosition);
        Vector2 endPos = ComUtil.WorldToCanvasPosition(rectTransform, AppMgr.Instance.mainCamera, selfMessage.endPosition);

        tipImage.rectTransform.anchoredPosition = localPos;
        tipImage.rectTransform.localScale = Vector3.one;

        tipImage.color = Color.white;
        tipText.color = Color.white;

        // The tip's canvas is drawn on the UI layer at order 1020, with its plane distance derived
        // from that order.
        canvas.worldCamera = AppMgr.Instance.mainCamera;
        canvas.overrideSorting = true;
        canvas.sortingLayerName = "UI";
        canvas.sortingOrder = 1020;
        canvas.planeDistance = UIDef.GetPlaneDistance(canvas.sortingOrder);
        if (PlantingfieldModel.IsSeaChest)
        {
            //  因为海滩宝箱刚开过，所以此布尔值需要还原
            PlantingfieldModel.IsSeaChest = false;
        }

        //  计算飞行时间
        float moveDistance = Vector3.Distance(localPos, endPos); 
        // The time grows with the cube root of the distance. 1530 units take 1.5, and 191.25 units
        // take 0.125^(1/3) × 1.5 = 0.75, so long flights are not proportionally slower.
        float flyTime = Mathf.Pow(moveDistance / BASIC_DISTANCE, 1f / 3f) * BASIC_MOVE_TIME;
        Sequence seq = DOTween.Sequence();

        //  延迟的时间
        if (delayTime > 0)
        {
            tipImage.color = new Color(1, 1, 1, 0);
            tipText.color = new Color(1, 1, 1, 0);
            seq.AppendInterval(delayTime);
        }

        // The sequence first scales the icon to 1.2 over 0.35. Then the x move, y move, shrink to
        // 0.7 and fade-in all run together for flyTime.
        Tweener t = tipImage.rectTransform.DOScale(Vector3.one * 1.2f, 0.35f);
        Tweener t1 = tipImage.rectTransform.DOAnchorPosX(endPos.x, flyTime);
        Tweener t2 = tipImage.rectTransform.DOAnchorPosY(endPos.y, flyTime);
        Tweener t3 = tipImage.rectTransform.DOScale(Vector3.one * 0.7f, flyTime);
        Tweener t4 = tipImage.DOColor(new Color(1, 1, 1, 1), 0.01f);
        Tweener t5 = tipText.DOColor(new Color(1, 1, 1, 1), 0.01f);

        if (curve != null)
        {
            t1.SetEase(curve);
            t2.SetEase(curve);
            t3.SetEase(curve);
        }
        else
        {
            // By default x and y use different eases (InQuad and InQuart), which bends the path. A
            // supplied curve replaces all three eases.
            t1.SetEase(Ease.InQuad);
            t2.SetEase(Ease.InQuart);
            t3.SetEase(Ease.InQuart);
        }

        seq.Append(t);
        seq.Append(t1);
        seq.Join(t2);
        seq.Join(t3);
        seq.Join(t4);
        seq.Join(t5);
        // 绑定弹幕消失完成效果
        seq.OnComplete(() =>
        {
            PlayVoice();
            DesGameObject();
        });

    }

    /// <summary>
    /// The light-up codes are: exp (0,0), gold or the gold-amount icon (5,0), diamond or the
    /// diamond-amount icon (6,0), friendship point (7,0), any Buff (8,0) and any Theater (9,1).
    /// Other player names and other fly types light nothing.
    /// </summary>
    public void CallDelegate()
    {
        //  玩家自身的增加
        if (selfMessage.flyType == TipFlyMessage.FlyType.Player)
        {
            //  增加经验
            if (selfMessage.name == TipFlyManager.TipFly_Exp)
            {
                Delegate_MainUI_LightUp(0, 0);
            }
            //  增加金币
            else if (selfMessage.name == TipFlyManager.TipFly_Gold || selfMessage.name == TipFlyManager.Gold_Numbers)
            {
                Delegate_MainUI_LightUp(5, 0);
            }
            //  增加钻石
            else if (selfMessage.name == TipFlyManager.TipFly_Diamond || selfMessage.name == TipFlyManager.Diamond_Numbers)
            {
                Delegate_MainUI_LightUp(6, 0);
            }
            //  增加奖牌
            else if (selfMessage.name == TipFlyManager.TipFly_FriendShipPoint)
            {
                Delegate_MainUI_LightUp(7, 0);
            }
        }
        //  Buff提升
        else if (selfMessage.flyType == TipFlyMessage.FlyType.Buff)
        {
            Delegate_MainUI_LightUp(8, 0);
        }
        //  剧场建筑
        else if (selfMessage.flyType == TipFlyMessage.FlyType.Theater)
        {
            Delegate_MainUI_LightUp(9, 1);
        }
    }

    public void PlayVoice()
    {
        // Every tip plays the same "getExp" clip when it lands.
        SoundMgr.Instance.PlayOneShot("getExp");
    }
}
