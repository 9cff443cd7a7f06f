/*
 * Shows one payment option in the payment popup: its price, up to two bonus lines with an inline
 * icon, and a payment-type icon set by the caller. InitUI builds the price text and a 20 percent
 * bonus from either the running activity or the product price tables, fills the bonus lines case
 * by case, then starts DotweenCycle. DotweenCycle reschedules itself through TimeDelay and nudges
 * the bonus text widths back and forth up to 20 times. BuyFunction hands this item's payment type
 * to whatever is subscribed to Event_BuyFunction.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


/*
* 创建时间: 	      2017年02月06日
* 所属功能：	   第三方支付用Item
* 备注：n/a	
*主要功能：
*      展示每一个item；
*      提供方法
* */
public class ThirdPartyItem : MonoBehaviour
{
    public Action<PurchaseType> Event_BuyFunction;//购买回调
    /// <summary>
    /// Also used as the DotweenCycle delay in seconds.
    /// </summary>
    public const float ADDITIONAL_RATE = 0.2f;//附赠比例
    /// <summary>
    /// item的价格和附赠钻石
    /// </summary>
    public Text prictText;
    /// <summary>
    /// 第一条附赠项
    /// </summary>
    public LinkImageText describeTextFirst;
    /// <summary>
    /// 第二条附赠项
    /// </summary>
    public LinkImageText describeTextSecond;
    /// <summary>
    /// 图标
    /// </summary>
    public Image productImage;
    /// <summary>
    /// item的支付类型
    /// </summary>
    public PurchaseType myPurchaseType;
    private TimeDelayData cycleTD;
    /// <summary>
    /// Number of DotweenCycle steps taken since the last InitUI; the cycle stops at 20.
    /// </summary>
    private int cycleCount;

    /*
    * 创建时间：      2016年12月08日
    * 功能：       初始化UI
    * 参数：
    *      name PurchaseProductName                    产品ID
    *      type  PurchaseType                                   支付类型
    * 返回值：         n/a
    * 备注：n/a
    * */
    public void InitUI(PurchaseProductName name, PurchaseType type)
    {
        // InitUI detaches any pending cycle from an earlier call and resets the widths and the
        // count. A reused item therefore restarts from width 220 instead of running two chains.
        if (cycleTD != null)
        {
            TimeDelay.DetachTimeDelay(cycleTD);
        }
        describeTextFirst.rectTransform.sizeDelta = new Vector2(220f, describeTextFirst.rectTransform.sizeDelta.y);
        describeTextSecond.rectTransform.sizeDelta = new Vector2(220f, describeTextSecond.rectTransform.sizeDelta.y);
        cycleCount = 0;

        myPurchaseType = type;
        int diamond = 0;
        int beiEr = 0;
        if (name == PurchaseProductName.ACTIVITY_DIAMOND)
        {

            if ((Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional || Application.systemLanguage == SystemLanguage.Chinese))
            {
                prictText.text = ActivityMode.instance.PresentPriceCN;
            }
            else
            {
                prictText.text = ActivityMode.instance.PresentPriceEN;
            }
            foreach (int id in ActivityMode.instance.rewardDiactory.Keys)
            {
                if (id == 150016)
                {
                    // Bonuses are the reward amounts times 0.2, truncated, so a reward of 55 gives
                    // 11. Keys other than these two are ignored, which leaves that bonus at 0.
                    beiEr = (int)(ActivityMode.instance.rewardDiactory[id] * ADDITIONAL_RATE);
                }
                else if (id == 150017)
                {
                    diamond = (int)(ActivityMode.instance.rewardDiactory[id] * ADDITIONAL_RATE);
                }
            }
        }
        else
        {
            // Row times 6 plus column gives back the enum's integer value, so product 7 reads
            // price index 7; a virtual price of 500 there gives a bonus of 100.
            int indexRow = (int)name / 6;
            int indexCol = (int)name % 6;

            prictText.text = APCallBack.Instance.myPurchaseRealPrice[indexRow * 6 + indexCol] + " " + APCallBack.Instance.currencyCode;
            diamond = (int)(APCallBack.Instance.myPurchaseVirtualPrice[indexRow * 6 + indexCol] * ADDITIONAL_RATE);
        }
        describeTextFirst.text = null;
        describeTextSecond.text = null;

        // Payment types with integer value 0 or 1 show no bonus lines.
        if ((int)type <= 1)
        {
            describeTextFirst.text = null;
            describeTextSecond.text = null;
        }
        else if (name == PurchaseProductName.ACTIVITY_DIAMOND)//折扣商店
        {
            // With both bonuses, each gets its own line. With only one, it goes on the first line,
            // and a lone beiEr line takes the second text's sprite, which RefreshUI sets to the
            // gold image for activity items.
            if (beiEr > 0 && diamond > 0)
            {
                // The quad tag in the format argument marks where the inline icon sits. When the
                // text object has a child, that first child's Image receives the sprite.
                describeTextFirst.text = String.Format(TableMgr.GetLanguageValue(688), "  <quad name=1 size=25 width=1 />", diamond);
                describeTextSecond.text = String.Format(TableMgr.GetLanguageValue(688), "  <quad name=1 size=25 width=1 />", beiEr);
                if (describeTextFirst.transform.childCount > 0)
                {
                    describeTextFirst.transform.GetChild(0).GetComponent<Image>().sprite = describeTextFirst.mySprite;
                }
                if (describeTextSecond.transform.childCount > 0)
                {
                    describeTextSecond.transform.GetChild(0).GetComponent<Image>().sprite = describeTextSecond.mySprite;
                }
            }
            else
            {
                if (diamond > 0)
                {
                    describeTextFirst.text = String.Format(TableMgr.GetLanguageValue(688), "  <quad name=1 size=25 width=1 />", diamond);
                    if (describeTextFirst.transform.childCount > 0)
                    {
                        describeTextFirst.transform.GetChild(0).GetComponent<Image>().sprite = describeTextFirst.mySprite;
                    }
                }
                else if (beiEr > 0)
                {
                    describeTextFirst.text = String.Format(TableMgr.GetLanguageValue(688), "  <quad name=1 size=25 width=1 />", beiEr);
                    if (describeTextFirst.transform.childCount > 0)
                    {
                        describeTextFirst.transform.GetChild(0).GetComponent<Image>().sprite = describeTextSecond.mySprite;
                    }
                }
                describeTextSecond.text = null;
            }
        }
        else
        {
            describeTextFirst.text = String.Format(TableMgr.GetLanguageValue(688), "  <quad name=1 size=25 width=1 />", diamond);
            describeTextSecond.text = null;
            if (describeTextFirst.transform.childCount > 0)
            {
                describeTextFirst.transform.GetChild(0).GetComponent<Image>().sprite = describeTextFirst.mySprite;
            }
        }
        DotweenCycle();
    }

    /*
    * 创建时间：      2016年12月08日
    * 功能：      item按钮监听
    * 参数：
    *     无
    * 返回值：         n/a
    * 备注：n/a
    * */
    public void BuyFunction()
    {
        if (Event_BuyFunction != null)
        {
            Event_BuyFunction(myPurchaseType);
        }
    }

    /// <summary>
    /// 缩放文本
    /// </summary>
    public void DotweenCycle(object o = null)
    {
        // Twenty steps at 0.2 seconds each run for about four seconds.
        if (cycleCount >= 20)
        {
            return;
        }
        else
        {
            cycleCount++;
            // The next step is scheduled before the resize. Starting from 220, the width
            // alternates 220.01, 220, 220.01, because each step moves it by 0.01 to the other side
            // of 220.
            cycleTD = TimeDelay.Delay(ADDITIONAL_RATE, DotweenCycle, false);
            Vector2 v = describeTextFirst.rectTransform.sizeDelta;
            if (v.x > 220)
            {
                describeTextFirst.rectTransform.sizeDelta = v - Vector2.right * 0.01f;
                // Both texts take their width from the first text.
                describeTextSecond.rectTransform.sizeDelta = v - Vector2.right * 0.01f;
            }
            else
            {
                describeTextFirst.rectTransform.sizeDelta = v + Vector2.right * 0.01f;
                describeTextSecond.rectTransform.sizeDelta = v + Vector2.right * 0.01f;
            }
        }
    }
}
