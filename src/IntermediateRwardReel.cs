/*
 * Shows the reward icon for one box. Assigning SelfData stores the box data and at once replaces
 * the image sprite with the atlas sprite named after the box's RewardProductId, written as a
 * decimal string.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntermediateRwardReel : MonoBehaviour
{
    public Image rewardImage;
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
            if (selfData.RewardProductId != 150016 && selfData.RewardProductId != 150017)
            {
                rewardImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(selfData.RewardProductId.ToString());
            }
            else
            {
                rewardImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(selfData.RewardProductId.ToString());
            }
        }
    }
}
