/*
 * Builds a product tooltip from the product table: the name, the production time, the warehouse
 * count and one row per ingredient with held versus required amounts. InitLayOut must run first,
 * because it allocates the six-slot row arrays and instantiates the rows. InitDater then reuses
 * those rows for another product and creates more only when needed. Both methods set the content
 * width from the ingredient count and return it. RefreshContent reads the required amount from
 * MountArray, so a row's entry must be filled before that row is refreshed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
//tip界面显示用到的布局组件不会变化

public class TipLitUI : MonoBehaviour
{
    //适配方案  始终按最大的计算
    public RectTransform rectTransfrom;
    public Text productNameText;
    public Text prouctTimeText;
    public Transform parent;
    public RectTransform content;
    public FactoryRecipeTipInfo recipePrefab;
    private FactoryRecipeTipInfo[] recipeArray;
    private Text[] recipeTipTexts;
    public Text thewarehousenumber;

    /// <summary>
    /// Required amount, and whether the player holds enough, per ingredient row.
    /// </summary>
    private int[] MountArray;
    private bool[] IsOk;

    /// <summary>
    /// Width is BaseLenght plus cellWidthSpace per row; MaxMount keeps the row count from the last
    /// layout.
    /// </summary>
    private float BaseLenght = 190;
    private float cellWidthSpace = 120;
    private int MaxMount = 3;
    /// <summary>
    /// Instantiates one row per ingredient pair under the child named WuTi; the row arrays hold six
    /// slots.
    /// </summary>
    public virtual float InitLayOut(int proId)
    {
        productinfo thePinfo = TableMgr.Instance.GetProductinInfoById(proId);
        productNameText.text = TableMgr.GetLanguageValue(thePinfo.productName);
        string theTimeString = String.Empty;
        int time = thePinfo.putTime;
        // Above one hour the time shows hh:mm:ss, with minutes left after removing whole hours, so
        // 3725 s gives 01:02:05. Otherwise it shows mm:ss, so exactly 3600 s shows 60:00.
        if (time > 3600)
        {
            theTimeString = string.Format("{0:00}:{1:00}:{2:00}", time / 3600, time / 60 - (time / 3600 * 60), time % 60);
        }
        else
        {
            theTimeString = string.Format("{0:00}:{1:00}", time / 60, time % 60);
        }
        prouctTimeText.text = theTimeString;
        // Index -1 fills the product's own warehouse label and never touches MountArray, so it can
        // run before the arrays exist.
        RefreshContent(proId, -1);
        // oneId holds ingredient/amount pairs; IsOk gets one slot per pair.
        int[] ProId = thePinfo.oneId;
        recipeTipTexts = new Text[6];
        MountArray = new int[6];
        IsOk = new bool[ProId.Length / 2];
        recipeArray = new FactoryRecipeTipInfo[6];

        // With no ingredients, a single row shows the free label and no icon.
        if (ProId.Length == 0)
        {
            var item = Instantiate(recipePrefab);
            item.productIconImage.gameObject.SetActive(false);
            item.freeText.gameObject.SetActive(true);
            item.freeText.text = TableMgr.GetLanguageValue(453);
            recipeTipTexts[0] = item.recipeText;
            recipeArray[0] = item;
            item.transform.SetParent(transform.Find("WuTi"));
        }
        else
        {
            for (int i = 0; i < ProId.Length; i += 2)
            {
                var js = Instantiate(recipePrefab);
                recipeArray[i / 2] = js;
                js.productIconImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(ProId[i].ToString());
                recipeArray[i / 2].productIconImage.enabled = true;
                js.productIconImage.SetNativeSize();
                js.transform.SetParent(transform.Find("WuTi"));
                // Local z is zeroed, while x and y are taken from the row's world position.
                js.transform.localPosition = new Vector3(js.transform.position.x, js.transform.position.y, 0);
                js.transform.localScale = Vector3.one;

                recipeTipTexts[i / 2] = js.recipeText;
                // Stored before RefreshContent reads it for this row.
                MountArray[i / 2] = ProId[i + 1];
                //金币显示判断
                if (ProId[i] == 150016)
                {
                    // For item 150016 the player's Gold is compared instead of a warehouse count,
                    // and an amount of 0 shows the free label without an icon.
                    if (GamePlayerModel.UserData.Gold >= ProId[i + 1])
                    {
                        IsOk[i / 2] = true;
                        //如果为0 图片替换
                        if (ProId[i + 1] == 0)
                        {

                            recipeArray[i / 2].productIconImage.enabled = false;
                            recipeTipTexts[i / 2].text = TableMgr.GetLanguageValue(453);
                        }
                        else
                        {
                            recipeTipTexts[i / 2].text = ProId[i + 1].ToString();
                        }
                    }
                    else
                    {
                        IsOk[i / 2] = false;
                        recipeTipTexts[i / 2].text = String.Format("<color=#FF0000>{0}</color>", ProId[i + 1]);
                    }

                }
                else
                {
                    RefreshContent(ProId[i], i / 2);
                }
            }
        }


        // Example: two pairs give 190 + 120 * 2 = 430. No ingredients still count as one row,
        // giving 310.
        MaxMount = ProId.Length / 2;

        if (MaxMount == 0)
        {
            MaxMount = 1;
        }
        content.sizeDelta = new Vector2(BaseLenght + cellWidthSpace * MaxMount, content.sizeDelta.y);
        float y = BaseLenght + cellWidthSpace * MaxMount;
        return y;
    }


    /// <summary>
    /// First hides and counts the existing rows, stopping at the first empty slot. It then
    /// reactivates rows for this product and instantiates new ones only past that count. Example:
    /// with three old rows and two pairs, rows 0 and 1 are reused and row 2 stays hidden.
    /// </summary>
    public virtual float InitDater(int Key)
    {
        int theCount = 0; ;
        for (int i = 0; i < recipeArray.Length; i++)
        {
            if (recipeArray[i] == null) break;
            recipeArray[i].gameObject.SetActive(false);
            theCount++;

        }

        productinfo thePinfo = TableMgr.Instance.GetProductinInfoById(Key);

        productNameText.text = TableMgr.GetLanguageValue(thePinfo.productName);

        string theTimeString = String.Empty;
        RefreshContent(Key, -1);
        int time = thePinfo.putTime;
        if (time > 3600)
        {
            theTimeString = string.Format("{0:00}:{1:00}:{2:00}", time / 3600, time / 60 - (time / 3600 * 60), time % 60);
        }
        else
        {
            theTimeString = string.Format("{0:00}:{1:00}", time / 60, time % 60);
        }
        prouctTimeText.text = theTimeString;
        int[] ProId = thePinfo.oneId;
        // Resized here to the pair count, unlike the six slots allocated by InitLayOut.
        MountArray = new int[ProId.Length / 2];
        IsOk = new bool[ProId.Length / 2];
        if (ProId.Length == 0)
        {

            // The free layout reuses row 0, which InitLayOut creates in both of its branches.
            recipeArray[0].gameObject.SetActive(true);
            recipeArray[0].productIconImage.gameObject.SetActive(false);
            recipeArray[0].freeText.gameObject.SetActive(true);
            recipeArray[0].freeText.text = TableMgr.GetLanguageValue(453);
            recipeArray[0].transform.SetParent(transform.Find("WuTi"));
        }
        else
        {

            for (int i = 0; i < ProId.Length; i += 2)
            {
                //生成物品
                if (theCount < i / 2 + 1)
                {
                    var item = Instantiate(recipePrefab);
                    recipeArray[i / 2] = item;
                    item.transform.SetParent(transform.Find("WuTi"));
                    item.transform.localPosition = new Vector3(item.transform.position.x, item.transform.position.y, 0f);
                    item.transform.localScale = Vector3.one;
                    recipeTipTexts[i / 2] = item.recipeText;
                    MountArray[i / 2] = ProId[i + 1];
                }
                else
                {
                    recipeArray[i / 2].transform.gameObject.SetActive(true);
                    recipeArray[i / 2].productIconImage.gameObject.SetActive(true);
                    recipeArray[i / 2].freeText.gameObject.SetActive(false);
                }

                recipeArray[i / 2].productIconImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(ProId[i].ToString());
                recipeArray[i / 2].productIconImage.enabled = true;
                recipeArray[i / 2].productIconImage.SetNativeSize();
                MountArray[i / 2] = ProId[i + 1];//存储合成这个产品需要多少个原料
                //金币显示判断
                if (ProId[i] == 150016)
                {
                    //当前金钱一定足够
                    IsOk[i / 2] = true;
                    //如果为0 图片替换
                    if (ProId[i + 1] == 0)
                    {
                        recipeArray[i / 2].productIconImage.enabled = false;
                        recipeTipTexts[i / 2].text = TableMgr.GetLanguageValue(453);
                    }
                    else
                    {
                        recipeTipTexts[i / 2].text = ProId[i + 1].ToString();
                    }

                }
                else
                {
                    RefreshContent(ProId[i], i / 2);
                }

            }
        }


        MaxMount = ProId.Length / 2;
        //防止剩一个原料的时候出现负数问题
        if (MaxMount == 0)
        {
            MaxMount = 1;
        }
        content.sizeDelta = new Vector2(BaseLenght + cellWidthSpace * MaxMount, content.sizeDelta.y);
        float y = BaseLenght + cellWidthSpace * MaxMount;

        return y;

    }

    /// <summary>
    /// Caches the RectTransform at Awake, replacing any value set in the inspector.
    /// </summary>
    public void Awake()
    {
        rectTransfrom = transform.GetComponent<RectTransform>();
    }


    public void Start()
    {

    }



    /// <summary>
    /// True only when the warehouse holds each required amount, reading every even index as an item
    /// ID with its amount next to it. Item 150016 is also checked through the warehouse here. An
    /// empty recipe returns true.
    /// </summary>
    public bool GetEounghtOrNo(int productId)
    {
        productinfo thePinfo = TableMgr.Instance.GetProductinInfoById(productId);
        int[] GuideId = thePinfo.oneId;
        for (int i = 0; i < GuideId.Length; i++)
        {
            if (i % 2 == 0)
            {
                if (WarehouseModel.GetItemCount(GuideId[i]) < GuideId[i + 1])
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Returns the width from the last layout; before any layout MaxMount starts at 3, giving 550.
    /// </summary>
    public float GetLenght()
    {
        return BaseLenght + cellWidthSpace * MaxMount;

    }

    /// <summary>
    /// Example: holding 2 of an item that needs 5 sets IsOk false and shows 2/5 with the 2 in red;
    /// holding 5 shows plain 5/5.
    /// </summary>
    public void RefreshContent(int itemID,int index)
    {
        //背包数目
        int theContent = WarehouseModel.GetItemCount(itemID);

        if (index != -1)
        {
            if (theContent >= MountArray[index])
            {
                IsOk[index] = true;
                recipeTipTexts[index].text = theContent.ToString() + "/" + MountArray[index].ToString();
            }
            else
            {
                IsOk[index] = false;
                recipeTipTexts[index].text = String.Format("<color=#FF0000>{0}</color>/{1}", theContent, MountArray[index]);
            }
        }
        else
        {
            //背包数量的显示的赋值
            thewarehousenumber.text = TableMgr.GetLanguageValue(454) + " :" + theContent.ToString();
        }
    }
}
