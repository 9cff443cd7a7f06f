/*
 * Queues achievement unlocks and shows them one at a time as a sliding banner. Update takes the
 * next entry only while nothing is playing. ShowAchievementPaompty then fills the icon, texts and
 * star row, raises the canvas, and builds a DOTween sequence. The sequence slides the banner in,
 * holds it while the star for the reached stage pops, and slides it out. isPlaying is shared
 * between Update and the slide-out completion callback, so entries appear strictly in arrival
 * order. A drag on the banner sets isEnd, and a click moves the camera when not in friend mode.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using RALREREL;
using DG.Tweening;
using UnityEngine.EventSystems;

public class AchievementPrompt : UGUIUIBase {

    public Button bgButton;                 //背景按钮
    public Image iconImage;                 //图标
    public Text unlockText;
    public Text nameText;                   //成就名字

    /// <summary>
    /// Indexed by stage: entries below data.Stage stay visible, the rest are hidden, and the entry
    /// at index data.Stage is the one popped in by the animation.
    /// </summary>
    public Image[] startImage;              //星星图片
    public GameObject start;                            //星星可视区域
    //任务队列
    private Queue<AchievementItemData> achievementPromptQueue = new Queue<AchievementItemData>();
    //播放状态
    private bool isPlaying = false;
    /// <summary>
    /// Set by the banner's drag handler and read inside the sequence's update callback.
    /// </summary>
    private bool isEnd = false;
    /// <summary>
    /// Returns a new empty list on every read.
    /// </summary>
    protected override List<string> FindNames
    {
        get
        {
            return new List<string>();
        }
    }

    /// <summary>
    /// The background button must carry an AchievementPromptDrag component, otherwise GetComponent
    /// returns null and subscribing throws.
    /// </summary>
    void Awake() {

        bgButton.onClick.AddListener(OnBgButtonClick);
        bgButton.GetComponent<AchievementPromptDrag>().Event_OnAchievementPromptDrag += OnAchievementPromptDrag;
    }

    private void OnAchievementPromptDrag() {
        isEnd = true;
    }

    /// <summary>
    /// Null data is ignored; duplicates are queued and shown twice.
    /// </summary>
    public void AddData(AchievementItemData data) {
        if (data != null) {
            achievementPromptQueue.Enqueue(data);
        }
    }

    /// <summary>
    /// Looks up the grid holding the building with ID 60001 and tweens the camera there over 0.5 s
    /// with OutQuad easing.
    /// </summary>
    void OnBgButtonClick() {

        if (GameData.curPlayerModel != PlayerModel.FirendModel)
        {
            int gridIdByBuilding = PlayerDate.Instance.FarmingBuildingMode.GetGridIdByBuildingID(60001);
            Vector3 posX = MapBase.GetGridPosById(gridIdByBuilding);
            MapMgr.Instance.MoveCamera(posX, 0.5f, null,Ease.OutQuad);
        }
    }


    /// <summary>
    /// At most one entry starts per frame. ShowAchievementPaompty sets isPlaying synchronously, so
    /// nothing more is dequeued until the slide-out tween completes.
    /// </summary>
    void Update() {
        if (!isPlaying && achievementPromptQueue.Count > 0) {

            AchievementItemData achievement = achievementPromptQueue.Dequeue();
            ShowAchievementPaompty(achievement);
        }
    }

    private void ShowAchievementPaompty(AchievementItemData data)
    {
        isPlaying = true; 
        Sequence mySeq = DOTween.Sequence();

        iconImage.sprite = ComUtil.GetSpriteForAchievementIconAtlasBySpriteName(data.TableData.IconName.ToString());
        iconImage.SetNativeSize();

        unlockText.text = TableMgr.GetLanguageValue(643);
        nameText.text = TableMgr.GetLanguageValue(data.TableData.achievementName);
        // With Stage 2, indices 0 and 1 are shown and index 2 and above are hidden.
        for (int i = 0; i < startImage.Length; i++)
        {
            if (i > data.Stage - 1)
            {
                startImage[i].gameObject.SetActive(false);
            }
            else
            {

                startImage[i].gameObject.SetActive(true);
            }
        }

       

        // Sort order and plane distance come from UIDef for this UI's name, and SetAsLastSibling
        // draws the prompt above its siblings.
        int depth = UIDef.GetDepth("AchievementPrompt");
        int planDistance = UIDef.GetPlaneDistance(depth);
        gameObject.GetComponent<Canvas>().sortingOrder = depth;
        gameObject.GetComponent<Canvas>().planeDistance = planDistance;
        this.transform.SetAsLastSibling();

        // Resets the banner to y 66 and tweens it to -66 over 0.6 s, overshooting slightly with
        // OutBack.
        bgButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 66);
        var myTween1 = bgButton.GetComponent<RectTransform>().DOAnchorPosY(-66, 0.6f, false).SetEase(Ease.OutBack);
        // OnStart shows the star and shrinks its parent to 0.5. The parent then scales to 1.3, 0.8
        // and 1 in 0.3 s steps.
        var myTween3 = startImage[data.Stage].transform.parent.DOScale(1.3f, 0.3f).OnStart(()=> {
            startImage[data.Stage].transform.gameObject.SetActive(true);
            startImage[data.Stage].transform.parent.localScale = new Vector3(0.5f, 0.5f, 0.5f);

        }
        ).OnComplete(()=> {
            startImage[data.Stage].transform.parent.DOScale(0.8f, 0.3f).OnComplete(() => {
                startImage[data.Stage].transform.parent.DOScale(1f, 0.3f);
            });
        }
        );
        
        // Slides back to y 66. Its completion clears isPlaying, which is what lets Update show the
        // next queued entry.
        var myTween2 = bgButton.GetComponent<RectTransform>()
           .DOAnchorPosY(66, 0.6f, false)
           .OnComplete(() =>
           {

               isPlaying = false;

           });
        // Timeline: 0.6 s slide-in, then a 3 s hold with the star pop joined at the start of that
        // hold, then the 0.6 s slide-out.
        mySeq.Append(myTween1);
        mySeq.AppendInterval(3).OnUpdate(() =>
        {
            if (isEnd)
            {
                return;
            }

        });
        mySeq.Join(myTween3);
        mySeq.Append(myTween2);
        
    }
    
   


}
