/*
 * A reusable list cell that shows one ImportTraders entry; assigning ItemData redraws its icon and
 * warehouse count, then raises Event_ProcurementDataChanged with this cell.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProcurementItem : UIWrapContentItem
{
	private ImportTraders itemData;
	public System.Action<ProcurementItem> Event_ProcurementDataChanged;
	public Image procurementImage;
	public Text procurementText;		

	public ImportTraders ItemData
	{
		get { return itemData; }
		set
		{
			itemData = value;
			RefreshBoxData();
			if (Event_ProcurementDataChanged != null)
			{
				Event_ProcurementDataChanged(this);
			}
		}
	}

	public void RefreshBoxData()
	{
		// An item ID of 0 skips the redraw, leaving whatever the cell showed before.
		if (itemData.itemId != 0) {
			Sprite sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(itemData.itemId.ToString ());
			procurementImage.sprite = sprite;
			procurementImage.SetNativeSize ();

			int temp = WarehouseModel.GetItemCount (itemData.itemId);
			procurementText.text = temp.ToString ();
		}
	}

}
