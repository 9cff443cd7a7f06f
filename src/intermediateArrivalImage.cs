/*
 * Shows one box's warehouse item. Assigning SelfData stores the box data and replaces the icon
 * with that item's sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class intermediateArrivalImage : MonoBehaviour
{
    public Image showIcon;
    private IntermediateBoxData selfData;

    public IntermediateBoxData SelfData
    {
        get
        {
            return selfData;
        }
        set
        {
            this.selfData = value;
            showIcon.sprite = selfData.RewardWareHouseItem.Sprite;
        }
    }
}
