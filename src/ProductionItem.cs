/*
 * Makes a product icon that can be pressed and dragged: pointer down snaps it to the pointer,
 * dragging moves it onto the drag parent and follows the mouse, and ending the drag puts it back
 * under its home parent at its recorded position. Each phase raises its matching Action with the
 * item itself, so the listener decides what a drop means. InitData must run first, as it sets both
 * parents, the icon and the drag flag. ProductionItemData turns a product's table row into a
 * recipe of warehouse items and amounts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class ProductionItem : EventNode, IPointerDownHandler, IDragHandler, IEndDragHandler, IPointerUpHandler
{
    public Action<ProductionItem> Event_ProductionItemDown;
    public Action<ProductionItem> Event_ProductionItemUp;
    public Action<ProductionItem> Event_ProductionItemDrag;
    public Action<ProductionItem> Event_ProductionItemEndDrag;
    public int currentProId;
    /// <summary>
    /// Index 0 is the home parent, index 1 the parent used while dragging.
    /// </summary>
    public Transform[] Parent = new Transform[2];

    public ProductionItemData productionItemData;

    public ProductionItemData ProductionItemData
    {
        get { return productionItemData; }
    }

    private Image selfImage;

    /// <summary>
    /// World position the item returns to after a drag; InitData records it and each pointer down
    /// refreshes it before the item jumps to the pointer.
    /// </summary>
    private Vector3 initPos;

    public bool isProCanDrag = true;

    void OnEnable()
    {
        if(Parent[0] != null)
        {
            transform.SetParent(Parent[0]);
        }
        transform.localPosition = Vector3.zero;
    }

    void OnDisable()
    {
        transform.localPosition = Vector3.zero;
    }

    public void InitData(int _proId, bool _canMove, Transform _moveParent, Transform _initParent)
    {
        productionItemData = new ProductionItemData(_proId);
        Parent[0] = _initParent;
        Parent[1] = _moveParent;
        transform.SetParent(_initParent);
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;
        initPos = transform.position;
        currentProId = _proId;
        selfImage = transform.GetComponent<Image>();
        selfImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(_proId.ToString());
        selfImage.SetNativeSize();
        isProCanDrag = _canMove;
        // Non-draggable items get the grey material but still raise all four events.
        if (!_canMove)
        {
            transform.GetComponent<Image>().material = GameData.mPutGreyMaterial;
        }
        else
        {
            transform.GetComponent<Image>().material = Resources.Load<Material>("Material/2DOutline");
        }
    }

    public void OnDrag()
    {
        if (isProCanDrag)
        {
            // Reparents only on the first drag frame, then follows the mouse with z flattened to
            // 0.
            if (Parent[1] != transform.parent)
            {
                transform.SetParent(Parent[1]);
            }
            Vector3 pos = AppMgr.Instance.mainCamera.ScreenToWorldPoint(Input.mousePosition);
            pos.z = 0;
            transform.position = pos;
        }
        if (Event_ProductionItemDrag != null)
        {
            Event_ProductionItemDrag(this);
        }
    }

    public void OnEndDrag()
    {
        // End-drag listeners run before the item is moved back, so they can still read where it
        // was dropped.
        if (Event_ProductionItemEndDrag != null)
        {
            Event_ProductionItemEndDrag(this);
        }
        if (Parent[0] != transform.parent)
        {
            transform.SetParent(Parent[0]);
            transform.localPosition = Vector3.zero;
            transform.localScale = Vector3.one;
        }
        else
        {
            transform.localPosition = Vector3.zero;
            transform.localScale = Vector3.one;
        }
        if (isProCanDrag)
        {
            // The local reset has already placed it under its home parent; draggable items are
            // then restored to initPos in world space.
            transform.position = initPos;
        }

    }

    public void OnDown()
    {
        if (Event_ProductionItemDown != null)
        {
            Event_ProductionItemDown(this);
        }
        if (isProCanDrag)
        {
            initPos = transform.position;
            Vector3 pos = AppMgr.Instance.mainCamera.ScreenToWorldPoint(Input.mousePosition);
            pos.z = 0;
            transform.position = pos;
        }
    }

    public void OnUp()
    {
        if (Event_ProductionItemUp != null)
        {
            Event_ProductionItemUp(this);
        }
    }

    // The prefab's EventTrigger (not written) sent the pointer events to the methods above.
    void IPointerDownHandler.OnPointerDown(PointerEventData eventData) { OnDown(); }
    void IDragHandler.OnDrag(PointerEventData eventData) { OnDrag(); }
    void IEndDragHandler.OnEndDrag(PointerEventData eventData) { OnEndDrag(); }
    void IPointerUpHandler.OnPointerUp(PointerEventData eventData) { OnUp(); }
}

public class ProductionItemData
{
    //配方和材料数量
    private Dictionary<WarehouseItemData, int> productFormulaDict;

    public ProductionItemData(int _proId)
    {
        productFormulaDict = new Dictionary<WarehouseItemData, int>();

        productinfo info = TableMgr.Instance.GetProductinInfoById(_proId);

        for (int i = 0; i < info.oneId.Length; i++)
        {
            // oneId is a flat list of pairs, item id at the even index and amount after it: {a, 2,
            // b, 5} gives {a: 2, b: 5}. The array must have even length since i + 1 is read, and
            // ids must be distinct since Dictionary.Add throws on a repeated key.
            if (i % 2 == 0)
            {
                productFormulaDict.Add(WarehouseModel.GetItemData(info.oneId[i]), info.oneId[i + 1]);
            }
        }
    }

    public Dictionary<WarehouseItemData, int> ProductFormulaDict
    {
        get { return productFormulaDict; }
        set { productFormulaDict = value; }
    }
}
