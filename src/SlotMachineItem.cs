/*
 * One slot-machine cell. InitData sets its icon by sprite name, ExchangeCell swaps icons with
 * another cell, and IsReward checks the shown icon's name. Awake and Update show the image only
 * while the cell's world z is less than its parent's.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SlotMachineItem : MonoBehaviour
{
    private Image        cellImage;
    private int             index;

    public Image CellImage
    {
        get { return cellImage; }
        set { cellImage = value; }
    }

    public int Index
    {
        get { return index; }
        set { index = value; }
    }

    public void InitData(string spriteName, int index)
    {
        // Fetches the Image on first use so InitData works even if CellImage was never assigned.
        if (cellImage == null)
            cellImage = transform.GetComponent<Image>();
        this.index = index;
        cellImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(spriteName);
        if (cellImage.sprite == null)
            cellImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName(spriteName);  //道具loading猎场其中一个图片不是在猎场的图集ui_productreward里，而是ui_revarcommon，从本地加载设置精灵
    }

    public void ExchangeCell(SlotMachineItem fade)
    {
        Sprite temp = cellImage.sprite;
        cellImage.sprite = fade.CellImage.sprite;
        fade.CellImage.sprite = temp;
        ///更换UI大小
        cellImage.SetNativeSize();
        // Both images are resized after the swap because the exchanged sprites can differ in size.
        fade.cellImage.SetNativeSize();
        
    }

    public void SetNativeSize()
    {
        cellImage.SetNativeSize();
    }

    /// <summary>
    /// 检查是否中奖
    /// </summary>
    /// <param name="spriteName"></param>
    /// <returns></returns>
    public bool IsReward(string spriteName)
    {
        // Compares by sprite name only, so sprites with the same name from different atlases also
        // match.
        if (spriteName == cellImage.sprite.name)
            return true;
        return false;
    }

    void Awake()
    {
        if (transform.position.z >= transform.parent.position.z)
            GetComponent<Image>().enabled = false;
        else
            GetComponent<Image>().enabled = true;        
    }

    void Update()
    {
        // Re-checked every frame so visibility follows the cell's position as it moves; at or past
        // the parent's z the image is hidden.
        if (transform.position.z >= transform.parent.position.z)
            GetComponent<Image>().enabled = false;
        else
            GetComponent<Image>().enabled = true;
    }
}
