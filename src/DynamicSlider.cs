/*
 * Animates an experience bar and level label. AddData queues targets, and Update starts the next
 * one only when tweenSequeue is not playing, reading the current level from levelText and the
 * percent from the fill width. DynamicSliderAnimation sizes the fill image between Cover_Width
 * (0%) and fill_Width (100%), running the bar full once per level gained. Each full run calls
 * LevelUp, empties the bar, and a last tween fills it to the new percent. LevelUp gathers upgrade
 * rewards, notifies editor UI and, in the player's own mode, shows LevelUpUI.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using RALREREL;

/// <summary>
/// One queued target: the level to reach and the fill fraction at that level.
/// </summary>
public class DynamicSliderData
{
    public int newLevel;
    public float newPercent;
}

public class DynamicSlider : MonoBehaviour {

    public Image sliderImage;
    public Image sliderBgImage;
    public Text levelText;
    /// <summary>
    /// Fill width at 100%. Percent is (width − 58) / (fill_Width − 58); with fill_Width 220 a width
    /// of 139 gives 81 / 162 = 0.5.
    /// </summary>
    private float fill_Width;
    private const float Fill_Height = 32f;
    private const float Cover_Width = 58;
    private float Bg_Width;
    /// <summary>
    /// Seconds per full bar and cap on the total: the Much pair applies when the new level is above
    /// 5, the Little pair otherwise.
    /// </summary>
    private static float Time_PerLine_Much = 2f;
    private static float Time_Limit_Much = 4f;
    private static float Time_PerLine_Little = 1f;
    private static float Time_Limit_Little = 2f;
    /// <summary>
    /// 进度条动画按数据队列依次播放：每次取出队首数据开启一个 DoTween 动画，
    /// 当前动画播放完成之后，再处理队列中的下一个数据。
    /// </summary>

    public Sequence tweenSequeue;

    private int showNumber = -1;

    private float showImagePersent = -1f;
    public Queue<DynamicSliderData> dataQueue = new Queue<DynamicSliderData>();

    public void Awake() {
        // An empty sequence here gives Update an object to test IsPlaying on before any animation
        // exists.
        tweenSequeue = DOTween.Sequence();
        
    }

    public void SetSliderUI(bool isShow)
    {
        // The percent is read with the old fill_Width before the widths change, then reapplied
        // with the new one, so the fill keeps its proportion.
        float expPercent = (sliderImage.rectTransform.sizeDelta.x - Cover_Width) / (fill_Width - Cover_Width);
        if (isShow)
        {
            fill_Width = 200f;
            Bg_Width = 215f;
        }
        else
        {
            fill_Width = 220f;
            Bg_Width = 228f;
        }

        float y_Height = sliderBgImage.rectTransform.sizeDelta.y;
        
        sliderBgImage.rectTransform.sizeDelta = new Vector2(Bg_Width, y_Height);
        sliderImage.rectTransform.sizeDelta = new Vector2(Cover_Width + (fill_Width - Cover_Width) * expPercent, Fill_Height);
    }

    /// <summary>
    /// Sets widths, level and fill at once, without animation.
    /// </summary>
    public void InitData( bool isShow , int level, float expPercent)
    {
        if (isShow)
        {
            fill_Width = 208f;
            Bg_Width = 215f;
        }
        else
        {
            fill_Width = 220f;
            Bg_Width = 228f;
        }
        levelText.text = level.ToString();
        float y_Height = sliderBgImage.rectTransform.sizeDelta.y;

        sliderBgImage.rectTransform.sizeDelta = new Vector2(Bg_Width, y_Height);

        sliderImage.rectTransform.sizeDelta = new Vector2(Cover_Width + (fill_Width - Cover_Width) * expPercent, Fill_Height);
    }

    /// <summary>
    /// 进度条动画：等级不变时直接增长到新百分比；升级时每升一级跑满一次，
    /// 最后跑到新的百分比，总时长不超过时间限制。
    /// </summary>
    public Sequence DynamicSliderAnimation(float oldExpPercent, float newExpPercent, int oldLevelText, int newLevelText)
    {
        Sequence s = DOTween.Sequence();
        float Time_PerLine = 0;
        float Time_Limit = 0;
        if (newLevelText > 5)
        {
            Time_PerLine = Time_PerLine_Much;
            Time_Limit = Time_Limit_Much;
        }
        else {
            Time_PerLine = Time_PerLine_Little;
            Time_Limit = Time_Limit_Little;
        }

        if (newLevelText - oldLevelText == 0)
        {
            // Duration scales with the gain: 0.2 to 0.7 at one second per bar takes 0.5 s.
            float flyTime2 = (newExpPercent - oldExpPercent) * Time_PerLine;
            
            Tweener myTween9 = sliderImage.rectTransform.DOSizeDelta(new Vector2(Cover_Width + (fill_Width - Cover_Width) * newExpPercent, Fill_Height), flyTime2, false).SetEase(Ease.Linear);

            s.Append(myTween9);

        }
        else if (newLevelText - oldLevelText > 0)
        {
            //升了几级，进度条就会跑几次，但，最后一下应该为新增的百分比的值。
            float total_Time = 0;
            // Old level 3 at 0.25 to level 5 at 0.5 with the Little pair gives 0.75 + 1 + 0.5 =
            // 2.25 s. That exceeds the 2 s cap, so to-full becomes 0.667, last 0.444 and each
            // level-up run 0.889, totalling 2 s.
            float fly_Time_ToFull = (1 - oldExpPercent) * Time_PerLine;
            total_Time += fly_Time_ToFull;
            float fly_Time_Full = Time_PerLine;
            // Adds one full run for each level between the first level-up and the last.
            for (int i = 1; i < newLevelText - oldLevelText-1; i++)
            {

                total_Time += fly_Time_Full;
            }
            float fly_Time_LevelUP = Time_PerLine;
            total_Time += fly_Time_LevelUP;
            float fly_Time_Last = newExpPercent * Time_PerLine;
            total_Time += fly_Time_Last;
            // 总的播放时间应该在时间限制内
            if (total_Time > Time_Limit) {
                //如果超过最高2-4秒的限制。那么就设置动画时间为 2-4秒;
                fly_Time_ToFull = fly_Time_ToFull / total_Time * Time_Limit;
                fly_Time_Last = fly_Time_Last / total_Time * Time_Limit;
                // The time left after the first and last segments is shared by the gained − 1 full
                // runs built below.
                fly_Time_LevelUP = (Time_Limit - fly_Time_ToFull - fly_Time_Last) / ( newLevelText - oldLevelText - 1);
            }


            // Completion advances the captured oldLevelText, runs LevelUp for it, updates the
            // label and snaps the bar empty for the next run.
            Tweener myTween1 = sliderImage.rectTransform.DOSizeDelta(new Vector2(fill_Width, Fill_Height), fly_Time_ToFull, false).OnComplete(
                () =>
                {
                    oldLevelText++;
                    LevelUp(oldLevelText, 1);
                    levelText.text = oldLevelText.ToString();
                    sliderImage.rectTransform.sizeDelta = new Vector2(Cover_Width, Fill_Height);
                }
                ).SetEase(Ease.Linear);
                
            s.Append(myTween1);
            // Each extra level adds one full run. All completions share the same captured
            // oldLevelText, so each one advances it by exactly one.
            for (int i = 1; i < newLevelText - oldLevelText; i++)
            {
                Tweener myTween2 = sliderImage.rectTransform.DOSizeDelta(new Vector2(fill_Width, Fill_Height), fly_Time_LevelUP, false).OnComplete(
                    () =>
                    {
                        oldLevelText++;
                        LevelUp(oldLevelText, 1);
                        levelText.text = oldLevelText.ToString();
                        sliderImage.rectTransform.sizeDelta = new Vector2(Cover_Width, Fill_Height);
                    }
                    ).SetEase(Ease.Linear);

                s.Append(myTween2);
            }
            
            // Final partial fill to the new percent.
            Tweener myTween3 = sliderImage.rectTransform.DOSizeDelta(new Vector2(Cover_Width + (fill_Width - Cover_Width) * newExpPercent, Fill_Height), fly_Time_Last, false).SetEase(Ease.Linear);

            s.Append(myTween3);
        }
        // The caller stores this sequence in tweenSequeue so Update waits for it before dequeuing
        // more.
        return s;

    }

    public void AddData(int newLevel, float newPercent)
    {
        DynamicSliderData myData = new DynamicSliderData();
        myData.newLevel = newLevel;
        myData.newPercent = newPercent;
        dataQueue.Enqueue(myData);
        
    }

    void Update() {
        if (dataQueue.Count > 0 && !tweenSequeue.IsPlaying())
        {
            DynamicSliderData myData = dataQueue.Dequeue();
            showNumber = int.Parse(levelText.text);
            showImagePersent = (sliderImage.rectTransform.sizeDelta.x - Cover_Width) / (fill_Width - Cover_Width);
            tweenSequeue = DynamicSliderAnimation(showImagePersent, myData.newPercent, showNumber, myData.newLevel);
        }
    }

    /// <summary>
    /// Only the over-level-5 timings are changed by these debug setters.
    /// </summary>
    public static void DebugUIPerLine(float perLineTime){
        Time_PerLine_Much = perLineTime;
        Debug.Log("每行经验所需要的时间： InputFiled ：：" + perLineTime + "    Time_PerLine ：：" + Time_PerLine_Much);

    }

    public static void DebugUILimitTime(float limitTime)
    {
        Time_Limit_Much = limitTime;
        Debug.Log("总的经验限制：： InputFiled ：：" + limitTime + "    Time_Limit ：：" + Time_Limit_Much);
    }


    /// <summary>
    /// Rewards use _level and building awards use _level − 1. Type 0 sends three arrays, while any
    /// other type, as the slider passes, adds a one-element zero array.
    /// </summary>
    public void LevelUp(int _level, int type = 0)
    {
        int[] reward = TableMgr.Instance.GetUpgradeDiamondAndGold(_level);
        int[] rerward_items = TableMgr.Instance.GetUpgradeItemReward(_level);
        int[] new_buildings = TableMgr.Instance.GetUpgradeAwardsInfo(_level-1);
        int[] townhallCapacity = new int[1];
        List<int[]> levelInfo;

        if (type == 0)
        {
            levelInfo = new List<int[]>();
            levelInfo.Add(reward);
            levelInfo.Add(rerward_items);
            levelInfo.Add(new_buildings);
        }
        else
        {
            levelInfo = new List<int[]>();
            levelInfo.Add(reward);
            levelInfo.Add(rerward_items);
            levelInfo.Add(new_buildings);
            levelInfo.Add(townhallCapacity);
        }

        // While the editor panel is open, the event sent depends on whether a shop item is being
        // placed, a building edited, or neither.
        if (UIMgr.Instance.isOpenUI("PanelGameEditorUI"))
        {
            if (GameData.GameState == GameState.PlaceShopItem)
            {
                EntranceSceneCtrl.Instance.SendEvent((int)UIEventType.ChangeCostToUpgradeCost);
            }
            else if (GameData.GameState == GameState.EditBuilding)
            {
                EntranceSceneCtrl.Instance.SendEvent((int)UIEventType.ChangeUpgradeConditions);
            }
            else
            {
                UIEventManger.Instance.SendEvent((int)UIEventType.ChangePlaceStaticUI);

            }
        }
        // Only in the player's own mode: return to the home page, refresh shop goods, show
        // LevelUpUI with the collected info, and fire the level-up daily task.
        if (GameData.curPlayerModel == PlayerModel.MyselfModel)
        {
            UIMgr.Instance.PopToHomePage();
            UIEventManger.Instance.SendEvent((int)UIEventType.ShowShopGoods);
            UIMgr.Instance.ShowUI<LevelUpUI>("LevelUpUI").RefreshUI(levelInfo, _level);
            //开启 升级每日任务
            DailyTaskDataModel.EventLevelUp();

        }
        
    }
}
