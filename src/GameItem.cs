/*
 * Holds item display and item data. GameItem resizes its icon image. GameItemData bundles an item
 * id and count with its icon sprite, product table entry and localized name, and raises an event
 * carrying the delta whenever the count changes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GameItem : MonoBehaviour
{
    public Image itemImage;
    public Text itemCountText;

    void Start()
    {
    
    }

    void Update()
    {
    
    }

    public void SetImageSize(int borderLength)
    {
        SetImageSize(new Vector2(borderLength, borderLength));
    }
    public void SetImageSize(int width, int height)
    {
        SetImageSize(new Vector2(width, height));
    }
    /// <summary>
    /// Both overloads above end here. The size goes into the icon's RectTransform sizeDelta, so
    /// SetImageSize(64) gives a 64 by 64 icon.
    /// </summary>
    public void SetImageSize(Vector2 size)
    {
        itemImage.GetComponent<RectTransform>().sizeDelta = size;
    }
    
}

/// <summary>
/// 道具数据
/// </summary>
public class GameItemData
{
    /// <summary>
    /// ID
    /// </summary>
    protected int id;    
    /// <summary>
    /// 数量
    /// </summary>
    protected int count;

    /// <summary>
    /// 图片
    /// </summary>
    protected Sprite sprite;
    /// <summary>
    /// 道具信息
    /// </summary>
    protected productinfo itemInfo;
    /// <summary>
    /// 名称
    /// </summary>
    protected string name;
    

    public event Action<GameItemData, int> Event_CountChanged;

    public GameItemData(int id, int count)
    {
        this.id = id;
        this.count = count;

        sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(id.ToString());
        itemInfo = TableMgr.Instance.GetProductinInfoById(id);
        // A productName of 0 skips the lookup and leaves name null, so Name returns null for such
        // items.
        if (itemInfo.productName != 0)
        {
            name = TableMgr.GetLanguageValue(itemInfo.productName);
        }
    }

    public int ID
    {
        get
        {
            return id;
        }
    }

    public int Count
    {
        get
        {
            return count;
        }
        set
        {
            // Assigning the same value does nothing. A change from 5 to 8 stores 8 and reports +3,
            // and a change from 8 to 2 reports -6.
            if (count != value)
            {
                int changeCount = value - count;
                count = value;

                TriggerCountChangedEvent(changeCount);
            }
        }
    }

    public Sprite Sprite
    {
        get
        {
            return sprite;
        }
        set
        {
            sprite = value;
        }
    }

    public string Name
    {
        get
        {
            return name;
        }
    }

    /// <summary>
    /// Being virtual, a subclass can override how changes are announced. By default, subscribers
    /// receive this instance and the signed delta.
    /// </summary>
    protected virtual void TriggerCountChangedEvent(int changeCount)
    {
        if (Event_CountChanged != null)
        {
            Event_CountChanged( this,changeCount);
        }
    }
}
