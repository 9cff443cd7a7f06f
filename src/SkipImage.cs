/*
 * Drives a skip button from an end timestamp, compared each frame against
 * GameData.mServerTimestamp. It runs in one of two modes, chosen by whether needGold is assigned.
 * With needGold, CountDownFun sets the end time and Update refreshes the remaining-time text and
 * the diamond cost, swapping the container to a free sprite when the cost is zero. Without
 * needGold, progressBar sets the end time and the total duration, and Update widens t1 as time
 * runs out. The first CountDownFun call caches the sprites that Update swaps.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/*
 * 创建时间：      2016年09月14日
 * 所属功能：      n/a
 * 备注：n/a
 * 主要功能：
 *      let's skip 按钮类
 * */
public class SkipImage : MonoBehaviour
{
    public Text t;//let's skip的文本
    public Text needGold;//钻石数量
    public Image t1;//进度条或产品图标
    public Text levelText;//特惠礼包时用，产品级数文本
    public Text freeText;//Let's skip文本
    string oriName = string.Empty;//let's skip的sprite的名字
    Sprite lowSprite;//免费时的sprite
    Sprite oriSprite;//let's skip的container的sprite
    TimeSpan ts;//剩余时间
    /// <summary>
    /// Zero until CountDownFun or progressBar runs. While it is not positive, Update does nothing
    /// in bar mode and hides the object in countdown mode.
    /// </summary>
    int lastTime;//结束时间戳
    float totalTime;//总生产时间

    void OnEnable()
    {
    }
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (lastTime > 0)
        {
            if (needGold != null)
            {
                ts = new TimeSpan(0, 0, lastTime - GameData.mServerTimestamp);
                // The remaining seconds drive both the time text and the skip cost, and the free
                // state is shown only when the cost is exactly zero.
                int diamond = ComUtil.GetSkipDiamondByTime(lastTime - GameData.mServerTimestamp);
                if (diamond == 0)
                {
                    needGold.text = string.Empty;
                    if (freeText != null)
                    {
                        // The Image just before freeText among its siblings is hidden and the
                        // parent's sprite becomes the free variant. So freeText must not be the
                        // first child, and CountDownFun must already have loaded lowSprite.
                        int siblingIndex = freeText.transform.GetSiblingIndex();
                        freeText.text = TableMgr.GetLanguageValue(453);
                        freeText.transform.parent.GetChild(siblingIndex - 1).GetComponent<Image>().enabled = false;
                        freeText.transform.parent.GetComponent<Image>().sprite = lowSprite;
                    }
                }
                else
                {
                    if (freeText != null)
                    {
                        freeText.text = string.Empty;
                        int siblingIndex = freeText.transform.GetSiblingIndex();
                        freeText.transform.parent.GetChild(siblingIndex - 1).GetComponent<Image>().enabled = true;
                        freeText.transform.parent.GetComponent<Image>().sprite = oriSprite;
                    }
                    needGold.text = diamond.ToString();
                }

                // At a day or more the text shows days:hours:minutes. Under a day it shows
                // hours:minutes:seconds, and when the seconds component is zero the previous text
                // is left unchanged for that frame.
                if (ts.Days > 0)
                {
                    t.text = ts.Days.ToString("00") + ":" + ts.Hours.ToString("00") + ":" + ts.Minutes.ToString("00");
                }
                else if (ts.Seconds > 0)
                {
                    t.text = ts.Hours.ToString("00") + ":" + ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00");
                }
            }
            else
            {
                ts = new TimeSpan(0, 0, lastTime - GameData.mServerTimestamp);
                // The bar width grows from 0 to 74 as the remaining time falls: with totalTime 80
                // and 20 seconds left, 74 - 74*20/80 = 55.5.
                t1.rectTransform.sizeDelta = new Vector2(Mathf.Clamp(74 - 74 * (float)ts.TotalSeconds / totalTime, 0, 74), t1.rectTransform.sizeDelta.y);
            }
        }
        else
        {
            if (needGold != null)
            {
                gameObject.SetActive(false);
            }
        }
    }

    /*
    * 创建时间：      2016年09月14日
    * 功能：       倒计时
    * 参数：
    *      overTime:int        生产完成时间戳
    * 返回值：  n/a
    * 备注：n/a
    * */
    public void CountDownFun(int overTime)
    {
        // The container's current sprite is cached once as the original, and its free variant is
        // looked up by appending "-free" to that sprite's name, so freeText must be assigned.
        if (oriSprite == null)
        {
            oriSprite = freeText.transform.parent.GetComponent<Image>().sprite;
            oriName = freeText.transform.parent.GetComponent<Image>().sprite.name;
            lowSprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName(oriName + "-free");
        }
        lastTime = overTime;
        ts = new TimeSpan(0, 0, lastTime - GameData.mServerTimestamp);
        t.text = ts.Hours.ToString("00") + ":" + ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00"); ;
    }

    /*
    * 创建时间：      2016年11月21日
    * 功能：       倒计时
    * 参数：
    *      overTime:int        生产完成时间戳
    *      productId:string    产品id
    *      level:int           产品级数
    * 返回值：  n/a
    * 备注：n/a
    * */
    public void CountDownFun(int overTime, string productId, int level)
    {
        if (oriSprite == null)
        {
            oriSprite = freeText.transform.parent.GetComponent<Image>().sprite;
            oriName = freeText.transform.parent.GetComponent<Image>().sprite.name;
            lowSprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName(oriName + "-free");
        }
        lastTime = overTime;
        ts = new TimeSpan(0, 0, lastTime - GameData.mServerTimestamp);
        t.text = ts.Hours.ToString("00") + ":" + ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00"); ;
        if (t1 != null)
        {
            t1.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(productId);
            t1.SetNativeSize();
        }
        if (levelText != null)
        {
            levelText.text = TableMgr.GetLanguageValue(457) + level;
        }
    }
    /*
   * 创建时间：      2017年5月3日
   * 功能：       改变级数
   * 参数：
   *      level:int           产品级数
   * 返回值：  n/a
   * 备注：n/a
   * */
    public void ChangeLevel(int level)
    {
        if (levelText != null)
        {
            levelText.text = TableMgr.GetLanguageValue(457) + level;
            if (level == 5)
            {
                // At level 5 the first child's Image is turned off.
                transform.GetChild(0).GetComponent<Image>().enabled = false;
            }
        }
    }
    /*
    * 创建时间：      2016年09月14日
    * 功能：       修改进度条
    * 参数：
    *      overTime:int        生产完成时间戳
    *      level:int           啤酒级数
    *      putTime:int         基础生产时间
    * 返回值：  n/a
    * 备注：n/a
    * */
    public void progressBar(int overTime, int level, int putTime)
    {
        t.text = TableMgr.GetLanguageValue(23);
        lastTime = overTime;
        // Each level above 1 cuts the base time by 10 percent: putTime 100 at level 3 gives 100 *
        // (1 - 0.2) = 80 seconds.
        totalTime = putTime * (1 - (level - 1) * 0.1f);
        ts = new TimeSpan(0, 0, lastTime - GameData.mServerTimestamp);
        // Here the ratio is clamped instead of the width, which gives the same 0 to 74 range as
        // Update.
        t1.rectTransform.sizeDelta = new Vector2(74 - 74 * Mathf.Clamp((float)ts.TotalSeconds / totalTime, 0, 1), t1.rectTransform.sizeDelta.y);
        gameObject.SetActive(true);
    }
}
