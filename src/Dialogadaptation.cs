/*
 * Fits a dialog background to its text by growing the image and moving both image and text down by
 * the extra height the new text needs. Start or Init must run before GetTextHight, since they
 * capture the starting size, positions and the one-line height it scales from.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dialogadaptation : MonoBehaviour {
   
   public Text TagerText;
   public Image TagerImage;
   private float height;
   private Vector2 InitPostion;
   private Vector2 RecttranformPostion;
   private Vector2 InitTextPostion;
   void Start()
   {
      TagerText = transform.Find("DialogImage/DescribeText").GetComponent<Text>();
      TagerImage =  transform.Find("DialogImage").GetComponent<Image>();
      InitPostion = new Vector2(TagerImage.rectTransform.sizeDelta.x, TagerImage.rectTransform.sizeDelta.y);
      RecttranformPostion = TagerImage.rectTransform.localPosition;
      height = TagerText.preferredHeight;
      InitTextPostion = TagerText.rectTransform.anchoredPosition;
   }
   public void Init()
   {
      TagerText = transform.Find("DialogImage/DescribeText").GetComponent<Text>();
      TagerImage = transform.Find("DialogImage").GetComponent<Image>();
      // The height is measured with this fixed short string, not with whatever text the dialog
      // already held.
      TagerText.text = "111";
      InitPostion = new Vector2(TagerImage.rectTransform.sizeDelta.x, TagerImage.rectTransform.sizeDelta.y);
      RecttranformPostion = TagerImage.rectTransform.localPosition;
      height = TagerText.preferredHeight;
      InitTextPostion = TagerText.rectTransform.anchoredPosition;
   }

   public void GetTextHight(string CurrentString)
   {
      TagerText.text = CurrentString;
      // Extra height is (ratio minus one, never below zero) times (height plus lineSpacing). For
      // example, height 30, new preferredHeight 90 and lineSpacing 0 give ratio 3 and 60 extra, so
      // the image grows by 60 and both image and text move down 30.
      float hieghtTemp = TagerText.preferredHeight / height;
      float addHeight = (hieghtTemp - 1f >= 0f ? hieghtTemp - 1f : 0f) * (height + TagerText.lineSpacing);
      TagerText.rectTransform.anchoredPosition = new Vector2(InitTextPostion.x, InitTextPostion.y - addHeight/2);
      TagerImage.rectTransform.sizeDelta = InitPostion + new Vector2(0,addHeight);
      TagerImage.rectTransform.localPosition = RecttranformPostion - new Vector2(0, addHeight / 2);
   }

}
