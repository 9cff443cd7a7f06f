/*
 * Fills a drill level-up dialog with the next level number, an upgrade count, a title, and icons
 * and HH:MM:SS production times for the current and the next level. Each level takes ten percent
 * off the base eatTime, so ShowUI derives both durations from the same biologicalinfo.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class LevelUpShow : MonoBehaviour
{

    public Text infoText;
    public Text levelUpCount;
    public Text title;
    public Image beforeLevel;
    public Text beforeLevelText;
    public Image afterLevel;
    public Text afterLevelText;

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// 展示信息
    /// </summary>
    public void ShowUI(int level,int count,biologicalinfo info)
    {
        // The message shows level + 1, the level being reached.
        infoText.text = string.Format(TableMgr.GetLanguageValue(459), level + 1);
        levelUpCount.text = count.ToString();
        title.text = TableMgr.GetLanguageValue(291);
        beforeLevel.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Tips_drill_level_" + level);
       
        // The current level keeps (level - 1) × 10% off eatTime. With eatTime 3600 and level 2
        // that is 3240 seconds, shown as 00:54:00. The cast drops fractional seconds.
        TimeSpan ts =new TimeSpan(0,0, (int)(info.eatTime*(1f-((level - 1)*0.1f))));
        beforeLevelText.text = ts.Hours.ToString("00") + ":" + ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00");
        // The next level takes level × 10% off, so the same example gives 2880 seconds, shown as
        // 00:48:00.
        ts =new TimeSpan(0,0,(int)(info.eatTime * (1f - (level * 0.1f))));
        afterLevel.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Tips_drill_level_" + (level+1));
        afterLevelText.text = ts.Hours.ToString("00") + ":" + ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00");
    }


}
