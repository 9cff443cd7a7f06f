/*
 * Fills one activity row with icon, localized name and price. Each call first resets background,
 * button, colours and name position to the default style, so styling from an earlier fill doesn't
 * remain. Then it picks the icon by KeyID, with a sold-out style for 51005 once its ceiling is
 * reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIWrapContentItemActivity : UIWrapContentItem
{
    public Image ActivityIcon;
    public Text ActivityName;
    public Text KeMount;
    public Image BackGroundImage;
    public GameObject CurenButton;
    
    public void InitSelfDater(Activityinterface SelfUI, int _CurrentMount,int _Index)
    {
        
        ActivityName.GetComponent<RectTransform>().anchoredPosition = new Vector2(192f, 33f);
        BackGroundImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Halloween_items_button");
        CurenButton.SetActive(true);
        KeMount.color = new Color(0.84313726f, 0.5882353f, 0.19215687f,1f);
        ActivityName.color = new Color(0.84313726f, 0.5882353f, 0.19215687f, 1f);
        if(SelfUI.KeyID == 150030)
        {
            ActivityIcon.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Halloween_chest_icon");
        }else if(SelfUI.KeyID == 51005 && SelfUI.ceiling <= _CurrentMount)
        {
            ActivityIcon.sprite = ComUtil.GetSpriteForBuildingIcon_AtlasBySpriteName("51005_0");
            BackGroundImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Halloween_item_button_black");
            CurenButton.SetActive(false);
            ActivityName.GetComponent<RectTransform>().anchoredPosition = new Vector2(192f, 0);
            KeMount.color = new Color(1, 1 , 1 , 1);
            ActivityName.color = new Color(1, 1, 1, 1);
        }else
        {
            ActivityIcon.sprite = ComUtil.GetSpriteForBuildingIcon_AtlasBySpriteName(SelfUI.KeyID.ToString());
        }
        // Called after the sprites are chosen, so each image takes the size of its new sprite.
        BackGroundImage.SetNativeSize();
        ActivityIcon.SetNativeSize();
        ActivityName.text = TableMgr.GetLanguageValue(SelfUI.Name);
        KeMount.text = SelfUI.Price.ToString();
    }

}
