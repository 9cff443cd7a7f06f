/*
 * Shows one day's tile in the daily reward row. The tile sprite, check mark and grey material come
 * from comparing the tile's day with DailyRewardModel.currentDay, and the caption is a language
 * table entry offset by the day.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DailyRewardBox : MonoBehaviour
{
    public Image selfImage;

    public Image selfRewardImage;
    public Text daytext;
    public Text rewardDaytext;

    public GameObject rightGameObject;
    DailyRewardBoxData selfData;

    /// <summary>
    /// Setting the day rewrites the caption from language entry 548 plus the day, so day 3 reads
    /// entry 551. Literal backslash-n pairs in the text become real line breaks.
    /// </summary>
    public int Currentday
    {
        get
        {
            return currentday;
        }
        set
        {
            currentday = value;
            daytext.text = TableMgr.GetLanguageValue(548 + currentday);
            daytext.text = daytext.text.Replace(@"\n", "\n");
        }
    }
    public DailyRewardBoxData SelfData
    {
        get
        {
            return selfData;
        }
        // Past days get sprite 0, a visible check mark and the grey material; future days get
        // sprite 2; today gets sprite 1. Days 5 and up keep their existing icon and hide the check
        // mark again.
        set
        {
            selfData = value;
            rightGameObject.SetActive(false);
            if (DailyRewardModel.currentDay > selfData.Day)
            {
                this.selfImage.sprite = DailyRewardUICtrl.ThreeSprite[0];
                rightGameObject.SetActive(true);
                this.selfRewardImage.material = GameData.mPutGreyMaterial;
            }
            else if (DailyRewardModel.currentDay < selfData.Day)
            {
                this.selfImage.sprite = DailyRewardUICtrl.ThreeSprite[2];
            }
            else
            {
                this.selfImage.sprite = DailyRewardUICtrl.ThreeSprite[1];
            }
            if (selfData.Day < 5)
            {
                selfRewardImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(selfData.RewardId.ToString());
            }
            else
            {
                rightGameObject.SetActive(false);
            }
            daytext.text = TableMgr.GetLanguageValue(548 + selfData.Day);
            daytext.text = daytext.text.Replace(@"\n", "\n");


            if (rewardDaytext != null)
            {
                rewardDaytext.text = "x" + selfData.Rewardmount.ToString();
            }

        }
    }

    private int currentday;
}
