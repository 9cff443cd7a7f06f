/*
 * A single cell of a UI grid: it holds its grid coordinates, path costs and the visuals placed on
 * it, and it sends pointer input to outside listeners through Action fields. Setting Postion_X or
 * Postion_Y recomputes the cell's id and moves its RectTransform. The block can spawn a decoration
 * prefab loaded by PyramidObjectID, hold an ObstacleBlock child, and show tip overlays with a fade
 * tween. Assigning SelfData subscribes the block to that data's life changes, and each change
 * either swaps the decoration sprite or destroys the decoration.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 方块 元素
/// </summary>
public class BasicBlock 
    : MonoBehaviour
{
    /// <summary>
    /// Callbacks raised by the pointer handlers registered in Awake. Each is null-checked before it
    /// is invoked, so an unassigned callback is ignored.
    /// </summary>
    public Action<BasicBlock> Event_BoxDown;
    public Action<BasicBlock> Event_OnEnter;
    public Action Event_OnExit;
    public Action<BasicBlock> Event_BoxUp;
    /// <summary>
    /// 自身的图片
    /// </summary>
    public Image selfSprite;

    public Text selfText;
    public GameObject pyr_GameObject;

    /// <summary>
    /// RectTransform 组件
    /// </summary>
    public RectTransform thisRectTransform;

    /// <summary>
    /// 父方块
    /// </summary>
    public BasicBlock parent;

    /// <summary>
    /// 图鉴
    /// </summary>
    public Image tipImage;

    public Canvas tipCanvas;

    /// <summary>
    /// f cost
    /// </summary>
    public int fCost
    {
        get
        {
            // Sum of the two cost fields; for example, gCost 14 and hCost 20 give 34.
            return gCost + hCost;
        }
    }

    public int gCost = 0;

    public int hCost = 0;
    /// <summary>
    /// postion_X
    /// </summary>
    private int postion_X;
    public int Postion_X
    {
        get
        {
            return postion_X;
        }
        set
        {
            postion_X = value;
            // Setting X recomputes the id from the current Y. While a block is being placed, the
            // id is only final once both coordinates have been set.
            PostionChange();

            if (SelfSprite == null)
            {
                // Only the X setter does this: if no sprite was assigned, it falls back to the
                // Image on this same object.
                SelfSprite = this.GetComponent<Image>();
            }
        }
    }

    /// <summary>
    /// postion_Y
    /// </summary>
    private int postion_Y;
    public int Postion_Y
    {
        get
        {
            return postion_Y;
        }
        set
        {
            postion_Y = value;
            PostionChange();
        }
    }

    /// <summary>
    /// 自身的图片
    /// </summary>
    public Image SelfSprite
    {
        get
        {
            return selfSprite;
        }

        set
        {
            selfSprite = value;
        }
    }


    /// <summary>
    /// Id
    /// </summary>
    private int selfId;
    public int SelfId
    {
        get
        {
            return selfId;
        }

        set
        {
            selfId = value;
        }
    }

    /// <summary>
    /// 自身状态类型
    /// </summary>
    private BlockType type;
    /// <summary>
    /// 自身状态类型
    /// </summary>
    public BlockType Type
    {
        get
        {
            return type;
        }

        set
        {
            // The field is stored before the visuals change. Path makes no visual change, and
            // BalckObstacle only recolours the sprite without resetting its scale.
            type = value;
            if (type == BlockType.Normol)
            {
                SelfSprite.transform.localScale = Vector3.one;
                selfText.text = string.Empty;
            }
            else if (type == BlockType.Path)
            {
            }
            else if (type == BlockType.BalckObstacle)
            {
                SelfSprite.color = Color.black;
            }
        }
    }


    /*ADD 装饰建筑相关 Start*/
    private int onlyID;

    private int pyramidObjectID;

    private bool isPyramidObjectCentral;




    public int PyramidObjectID
    {
        get
        {
            return pyramidObjectID;
        }

        set
        {
            pyramidObjectID = value;
        }
    }

    public bool IsPyramidObjectCentral
    {
        get
        {
            return isPyramidObjectCentral;
        }

        set
        {
            isPyramidObjectCentral = value;
            // Only setting true spawns the decoration. Setting false just stores the flag and
            // leaves any existing pyr_GameObject in place.
            if (isPyramidObjectCentral)
            {
                if (pyr_GameObject != null)
                {
                    GameObject.Destroy(pyr_GameObject);
                }
               
                GetPyr_GameObject();


            }
        }
    }

    public void GetPyr_GameObject()
    {
        if (pyr_GameObject != null)
        {
            GameObject.Destroy(pyr_GameObject);
        }
        // Loads the prefab named by the id and instantiates it, replacing any previous instance.
        // The prefab must carry a Canvas component, because the next lines read it.
        pyr_GameObject = Instantiate(Resources.Load("UI/MiningGameUI/PyramidEditor/Pyr_" + pyramidObjectID.ToString()) as GameObject);
        // The prefab is parented to the block's parent, as a sibling rather than a child, and then
        // placed at the block's world position.
        pyr_GameObject.transform.SetParent(transform.parent, false);
        pyr_GameObject.transform.GetComponent<Canvas>().overrideSorting = true;
        pyr_GameObject.transform.GetComponent<Canvas>().sortingLayerName = "UI";

        pyr_GameObject.transform.position = transform.position;
        // Integer division picks the thousands digit, so 2005 / 1000 gives 2. Those decorations
        // sort by row: with Postion_Y 5 the order is 1110 - 10 = 1100, so higher rows draw beneath
        // lower ones.
        if (pyramidObjectID/1000==2)
        {
            pyr_GameObject.transform.GetComponent<Canvas>().sortingOrder = 1110 - Postion_Y * 2;
        }
        else
        {
            pyr_GameObject.transform.GetComponent<Canvas>().sortingOrder = 1110;
        }

    }

    public int OnlyID
    {
        get
        {
            return onlyID;
        }

        set
        {
            onlyID = value;
        }
    }

    private bool isChoicePath;

    public bool IsChoicePath
    {
        get
        {
            return isChoicePath;
        }

        set
        {
            isChoicePath = value;
        }
    }

    /*ADD 装饰建筑相关 End*/




    /// <summary>
    /// 扇形方块
    /// </summary>
    private ObstacleBlock selfObstacleBlock;
    /// <summary>
    /// 扇形方块
    /// </summary>
    public ObstacleBlock SelfObstacleBlock
    {
        get
        {
            return selfObstacleBlock;
        }

        set
        {
            selfObstacleBlock = value;
            // Expects a non-null value, because the setter dereferences it at once. The obstacle
            // becomes a child and is reset to the block's centre at scale one.
            selfObstacleBlock.transform.SetParent(this.transform, false);
            selfObstacleBlock.transform.GetComponent<Canvas>().overrideSorting = true;
            selfObstacleBlock.transform.GetComponent<Canvas>().sortingLayerName = "UI";
            // Sorts above decorations using the same row rule; for example, Postion_Y 5 gives 1200
            // - 10 = 1190.
            selfObstacleBlock.transform.GetComponent<Canvas>().sortingOrder = 1200 - Postion_Y * 2;
            selfObstacleBlock.transform.localScale = Vector2.one;
            selfObstacleBlock.transform.localPosition = Vector3.zero;
            selfObstacleBlock.transform.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        }
    }

    private BasicBlockData selfData;

    public BasicBlockData SelfData
    {
        get
        { 
            return selfData;
        }

        set
        {
            // Unsubscribes from the old data before subscribing to the new. Reassigning the same
            // object therefore leaves exactly one subscription, and a block never listens to two
            // data objects.
            if(selfData!=null)
            { 
                selfData.Event_LifeChanged -= Event_LifeChanged;
            }
            selfData = value;
            if (selfData != null)
            {
                selfData.Event_LifeChanged += Event_LifeChanged;
            }
        }
    }


    private bool markedTip = false;
    /// <summary>
    /// 路径提示 初始化/只有单方块提示
    /// </summary>
    public bool MarkedTip
    {
        get
        {
            return markedTip;
        }

        set
        {
            markedTip = value;
            // With no obstacle, the sprite depends on the decoration category and on whether
            // GameTerrain reports an NPC at this cell. Setting false only hides the tip canvas.
            if (markedTip)
            {
                tipCanvas.gameObject.SetActive(true);
                if (SelfObstacleBlock == null)
                {
                    int typeType=PyramidObjectID/1000;
                    // Decorations whose thousands digit is 4 or 5 always show the unavailable mask
                    // and skip the NPC check.
                    if(typeType==4|| typeType==5)
                    {
                        tipImage.sprite = ComUtil.GetPyramidSprite("Archaeology_mask_unavail_1_1");
                        return;
                    }

                    //已经拥有NPC
                    bool isExit= GameTerrain.instance.IsExitNpc(Postion_X,Postion_Y);

                    if (isExit)
                    {
                        tipImage.sprite = ComUtil.GetPyramidSprite("Archaeology_mask_unavail_1_1");
                    }
                    else
                    {
                        tipImage.sprite = ComUtil.GetPyramidSprite("Archaeology_mask_1_1");
                    }
                    
                }
                else
                {
                    tipImage.sprite = ComUtil.GetPyramidSprite("Archaeology_mask_1_1");
                }
            }
            else
            {
                tipCanvas.gameObject.SetActive(false);
            }
        }
    }


    private bool startPathTip = false;
    /// <summary>
    /// 开始路径提示
    /// </summary>
    public bool StartPathTip
    {
        get
        {
            return startPathTip;
        }

        set
        {
            startPathTip = value;
            if (startPathTip)
            {

                tipCanvas.gameObject.SetActive(true);
                // Unlike MarkedTip, the unavailable mask here depends only on whether an obstacle
                // is present.
                if (SelfObstacleBlock!=null)
                {
                    tipImage.sprite = ComUtil.GetPyramidSprite("Archaeology_mask_unavail_1_1");
                }
                else
                {
                    tipImage.sprite = ComUtil.GetPyramidSprite("Archaeology_mask_1_1");
                }
                // Starts fully transparent, fades up to opaque and then toward 0.2 alpha. Two yoyo
                // loops play the sequence forward and then back.
                tipImage.color = new Color(1, 1, 1, 0);
                Sequence _sequence = DOTween.Sequence();
                Tweener _tag1 = tipImage.DOColor(new Color(1, 1, 1, 1), 1f);
                Tweener _tag0 = tipImage.DOColor(new Color(1, 1, 1, 0.2f), 1f);
                _sequence.Join(_tag1);
                _sequence.AppendInterval(0.5f);
                _sequence.Join(_tag0);
                _sequence.SetLoops(2, LoopType.Yoyo).OnComplete(() =>
                {
                    tipImage.color = new Color(1, 1, 1, 1);
                    tipCanvas.gameObject.SetActive(false);
                    // Writes the field directly rather than through the setter, so clearing the
                    // flag does not start a new tween.
                    startPathTip = false;
                });
                
            }
        }
    }

    /// <summary>
    /// 初始化自己
    /// </summary>
    public void InitSelf()
    {
        gCost = 0;
        hCost = 0;
        // Writes the field rather than Type, bypassing the setter; the visual reset is done
        // explicitly on the next lines.
        type = BlockType.Normol;

        SelfSprite.color = new Color(0.7f, 0.6f, 0.5f, 0.5f);
        SelfSprite.transform.localScale = Vector3.one;
        selfText.text = string.Empty;


        /*ADD 装饰建筑相关 Start*/

        onlyID = 0;
        pyramidObjectID = 0;
        isPyramidObjectCentral = false;
        isChoicePath = false;
        selfText.text = string.Empty;
        if (pyr_GameObject != null)
        {
            GameObject.Destroy(pyr_GameObject);
        }


      
        /*ADD 装饰建筑相关 End*/
    }

    public void Awake()
    {
        // The pointer handlers are attached through EventTrigger helper methods, so each block
        // needs no UI component beyond its Image.
        EventTrigger trigger = this.gameObject.AddComponent<EventTrigger>();
        trigger.AddPointerDown(OnButtonDown);
        trigger.AddPointerUp(OnButtonUp);
        trigger.AddOnEnter(OnButtonEnter);
        trigger.AddOnExit(OnButtonExit);

    }

    public void OnButtonDown(BaseEventData eventData)
    {
        if(Event_BoxDown!=null)
        {
            Event_BoxDown(this);
        }

    }
    public void OnButtonUp(BaseEventData eventData)
    {
        if (Event_BoxUp != null)
        {
            Event_BoxUp(this);
        }
    }

    public void OnButtonEnter(BaseEventData eventData)
    {
        if (Event_OnEnter != null)
        {
            Event_OnEnter(this);
        }
    }

    public void OnButtonExit(BaseEventData eventData)
    {
        if (Event_OnExit != null)
        {
            // Unlike the other callbacks, the exit callback receives no block.
            Event_OnExit();
        }
    }


    /// <summary>
    /// 方块坐标 变动
    /// </summary>
    private void PostionChange()
    {
        // Packs both coordinates into one id; for example, X 3 and Y 7 give 3007. The id stays
        // unique only while Y is below 1000.
        selfId = Postion_X * 1000 + Postion_Y;
        thisRectTransform.sizeDelta = new Vector2(GameTerrain.MIN_W, GameTerrain.MIN_H);
        // Position is the grid index times the cell size; if MIN_W were 100, X 3 would sit at 300.
        thisRectTransform.anchoredPosition = new Vector2(postion_X * GameTerrain.MIN_W, postion_Y * GameTerrain.MIN_H);
    }



   

    /// <summary>
    /// 被砸
    /// </summary>
    public void BeAttacked()
    {
        // An obstacle takes the hit first. Decrementing its data's Life raises that data's
        // Event_LifeChanged.
        if (selfObstacleBlock != null)
        {
            selfObstacleBlock.SelfData.Life--;
            return;
        }

        if (PyramidObjectID != 0)
        {

            // Any other cell with a decoration removes every block sharing its OnlyID through
            // GameTerrain. A plain cell does nothing.
            GameTerrain.instance.DestoryTheSameOnlyIDBolck(OnlyID);
         }
    }

    /// <summary>
    /// 生命周期
    /// </summary>
    public void Event_LifeChanged(BasicBlockData one)
    {
        // Decorations whose thousands digit is 1 or 2 ignore life changes entirely.
        if (PyramidObjectID/1000==2 || PyramidObjectID / 1000 == 1)
        {
            //树木 宝箱
            return;
        }
     
        // At zero life the object is destroyed and its data is dropped from the shared list. The
        // branches below assume pyr_GameObject exists, so nothing is done without one.
        if (pyr_GameObject == null)
        {
            return;
        }
        // Checks the subscribed selfData for zero life, but removes the passed-in one from the
        // shared list.
        if (selfData.Life==0 && pyr_GameObject!=null)
        {
            //消失
            GameObject.Destroy(pyr_GameObject);
            PyramidDefinitionModel.selfSpecialData.Remove(one);
            one = null;
        }
        else if (PyramidObjectID/1000 == 4)
        {
             pyr_GameObject.transform.Find("Image").GetComponent<Image>().sprite = ComUtil.GetPyramidSprite("Archaeology_tnt_icon");
        }
        else
        { 
            // The sprite name joins the id and the remaining life; for example, id 3002 with Life
            // 2 loads "3002-2".
            pyr_GameObject.transform.Find("Image").GetComponent<Image>().sprite = ComUtil.GetPyramidSprite(one.pyramidObjectID+"-"+one.Life);
        }
    }

    public void DestoryTreasureSpine()
    {
    }

    public void ChangeTreasureState(TreasureBoxEnum treasureEnum)
    {
        switch (treasureEnum)
        {
            case TreasureBoxEnum.silver:
                break;
            case TreasureBoxEnum.iron:
                break;
            case TreasureBoxEnum.gold:
                break;
            default:
                break;
        }
    }
}
