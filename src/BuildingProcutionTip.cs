/*
 * Pooled popup above a production building that shows one icon slot per product id. Awake finds
 * the "backGround" and "arrow" children and collects each background child as a slot. OnInitData
 * fills slots from a product list, sizes the background and collider to the count, positions the
 * tip and starts a looping pulse animation once. StateChange adds or removes single products,
 * keeping slots, background width and collider width in step, and returns the tip to the pool when
 * the list empties. BackPool kills tweens, restores transforms, hides slots and clears isPlay so
 * the loop ends.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class BuildingProcutionTip : PoolTip_Scale_Base, IPool
{
    /// <summary>
    /// 背景图的初始size
    /// </summary>
    readonly Vector2 BACKGROUND_INITPOS = new Vector2(88, 77);

    /// <summary>
    /// 箭头图的初始位置Y
    /// </summary>
    const float ARROW_INIT_POSY = -41.5f;

    /// <summary>
    /// 箭头图的变化位置Y
    /// </summary>
    const float ARROW_TO_POSY = -45.3f;

    BoxCollider2D boxCollider;
    int Grid;
    bool isPlay;
    List<int> proList = new List<int>();
    /// <summary>
    /// Index 0 names the background that holds the icon slots, index 1 the arrow; Awake matches
    /// children against these.
    /// </summary>
    List<string> findNames = new List<string>() { "backGround", "arrow" };
    List<Image> imageList = new List<Image>();
    List<GameObject> imaTransList = new List<GameObject>();
    RectTransform backGround;
    Transform arrow;

    Transform mCacheTransfrom;
    SimplePool mSimplePool;
    int playerIndex;


    void Awake()
    {
        mCacheTransfrom = transform;
        List<Transform> temps = new List<Transform>();
        ComUtil.GetTransformInChilds(findNames, mCacheTransfrom, ref temps);

        for (int i = 0; i < temps.Count; i++)
        {
            if (temps[i].name == findNames[0])
            {
                // Each direct child of the background is one slot whose first child holds the
                // product Image, so imageList and imaTransList share indexes.
                foreach (Transform item in temps[i])
                {
                    imageList.Add(item.GetChild(0).GetComponent<Image>());
                    imaTransList.Add(item.gameObject);
                }
                backGround = temps[i].GetComponent<RectTransform>();
                boxCollider = backGround.GetComponent<BoxCollider2D>();
            }
            else if (temps[i].name == findNames[1])
            {
                arrow = temps[i];
            }
        }
    }

    public void OnCreate(SimplePool poolMgr, PrefabPool pool)
    {
        mSimplePool = poolMgr;
    }

    public override void OnUpdate()
    {
        // Same zoom rule as the sprite tips but 100 times smaller, e.g. size 10 gives 0.0285.
        mCacheTransfrom.localScale = Vector3.one * AppMgr.Instance.mainCamera.orthographicSize * 0.00285f;
    }

    public override void OnInitData(BuildingBase _info, List<int> _proList)
    {
        building = _info;
        // Keeps the caller's list reference, so StateChange's Add and Remove change that same
        // list.
        proList = _proList;
        Grid = _info.mGridId;
        //连片状态调节
        backGround.sizeDelta = BACKGROUND_INITPOS + new Vector2((proList.Count - 1) * 50, 0f);
        backGround.name = _info.mBuildingInfo.buildingId.ToString();//设置背景父物体的名称为bulidingId
        // Evaluates as 52 * count, minus 1: 3 products give a collider 155 wide and 60 high;
        // StateChange then shifts it by 52 per product.
        boxCollider.size = new Vector2(52 * proList.Count - 1, 60f);
        //增加产品状态
        for (int i = 0; i < proList.Count; i++)
        {
            imageList[i].sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(proList[i].ToString());
            imageList[i].SetNativeSize();
            imaTransList[i].SetActive(true);
        }

        mCacheTransfrom.name = _info.mGridId.ToString();
        SetPos(Grid, _info.mBuildingInfo);
        // Starts the animation chain only when none is running, so a second OnInitData on a live
        // tip does not start another loop; the first pass waits a random 0.5 to 3 seconds.
        if (!isPlay)
        {
            playerIndex = 0;
            isPlay = true;
            Timer.AddDelayFunc(UnityEngine.Random.Range(0.5f, 3f), Animation);
        }
    }

    public void SetPos(int _grid, buildinginfo info)
    {
        Grid = _grid;
        // World position of the grid plus an offset looked up by building id.
        mCacheTransfrom.position = MapBase.GetGridPosById(Grid) + MathUtilLite.mHarves_Tip_PosByGrid(info.buildingId);
    }

    /// <summary>
    /// 改变产品状态
    /// </summary>
    /// <param name="proId">产品id</param>
    /// <param name="isAdd">增加还是减少</param>
    /// <returns>如果返回false 代表删除操作删掉了 如果返回true代表正常操作</returns>
    public bool StateChange(int proId, bool isAdd)
    {
        // A zero id is only logged; the call still goes on.
        if (proId == 0)
        {
            Log.Error("传入的产品Id不对 ---- Bug调试用grid :" + Grid + "proId :" + proId);
        }

        if (isAdd)
        {
            // The add path needs a slot at index proList.Count in imageList; this check only logs.
            if (proList.Count >= 6)
            {
                Log.Error("别再加了 这个是个错误 看到log的喊我一下");
            }

            // Fills the slot right after the last shown one before adding, so the new product's
            // list index matches its slot.
            imageList[proList.Count].sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(proId.ToString());
            imageList[proList.Count].SetNativeSize();
            imaTransList[proList.Count].SetActive(true);
            proList.Add(proId);
            //连片状态调节
            backGround.sizeDelta = BACKGROUND_INITPOS + new Vector2((proList.Count - 1) * 50, 0f);
            // Collider widens by 52 per product while the background widens by 50.
            boxCollider.size += new Vector2(52, 0);
            return true;
        }
        else
        {
            // List.Remove drops only the first equal id, so with duplicates the others stay.
            proList.Remove(proId);
            if (proList.Count == 0)
            {
                // An empty list sends the tip back to the pool; the false return tells the caller
                // it is gone.
                BackPool();
                return false;
            }
            // Rebuilds every slot from the list because removal shifts later products left; slots
            // at or past the new count are hidden.
            for (int i = 0; i < imageList.Count; i++)
            {
                if (i < proList.Count)
                {
                    imageList[i].sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(proList[i].ToString());
                    imageList[i].SetNativeSize();
                    imaTransList[i].SetActive(true);
                }
                else
                {
                    imaTransList[i].SetActive(false);
                }
            }
            backGround.sizeDelta = BACKGROUND_INITPOS + new Vector2((proList.Count - 1) * 50, 0f);
            boxCollider.size -= new Vector2(52, 0f);
            return true;
        }
    }

    public override void BackPool()
    {
        Grid = 0;
        // Tweens are killed before the transforms are restored so no running tween overwrites the
        // reset values.
        backGround.DOKill();
        arrow.DOKill();
        arrow.localPosition = new Vector3(0f, ARROW_INIT_POSY, 0f);
        backGround.localScale = Vector3.one;
        arrow.localScale = Vector3.one;
        for (int i = 0; i < imageList.Count; i++)
        {
            imaTransList[i].transform.DOKill();
            imaTransList[i].transform.localScale = Vector3.one;
            imaTransList[i].transform.localEulerAngles = Vector3.zero;
            imaTransList[i].SetActive(false);
        }
        // With isPlay false the next Animation call returns, ending the loop.
        isPlay = false;
        mSimplePool.DesGo<BuildingProcutionTip>(this);
    }

    public void OnDes()
    {
    }

    public void OnUse()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 点击了产品框
    /// </summary>
    public void BeClick()
    {
        Log.Debug("点击了产品");

        // Sends event 45 with this tip's grid so the listener can tell which building was tapped.
        EntranceSceneCtrl.Instance.SendEvent(45, Grid);
    }

    void Animation()
    {
        if (!isPlay)
            return;

        // playerIndex counts passes: after every second pass the loop waits 3 seconds, otherwise
        // the next pass starts at once.
        playerIndex++;
        backGround.DOScale(1f, 0.6f).OnComplete(() =>
        {
            float temp = 0;
            for (int i = 0; i < imaTransList.Count; i++)
            {
                Transform tran = imaTransList[i].transform;
                if (tran != null && tran.gameObject.activeSelf)
                {
                    // Staggers each active slot by 0.1 s per index, e.g. slot 2 grows over 0.8 s;
                    // temp ends as the stagger of the last active slot.
                    temp = i * 0.1f;
                    tran.DOScale(1.1f, 0.6f + temp).OnComplete(() =>
                    {
                        tran.DOScale(1f, 1f);
                        tran.DORotate(new Vector3(0f, 0f, 10f), 0.18f).OnComplete(() =>
                        {
                            tran.DORotate(new Vector3(0f, 0f, -10f), 0.18f).OnComplete(() =>
                            {
                                tran.DORotate(Vector3.one, 0.2f);
                            });
                        });
                    });
                }
            }

            // Waits just past the slowest slot grow (0.6 plus the last stagger) before the
            // background step and the next pass.
            Timer.AddDelayFunc(0.61f + temp, () =>
            {
                backGround.DOScale(1f, 1f).OnComplete(() =>
                {
                    if (playerIndex == 2)
                    {
                        playerIndex = 0;
                        Timer.AddDelayFunc(3f, Animation);
                    }
                    else
                    {
                        Animation();
                    }
                });
            });
        });
    }
}
