/*
 * Fills in a tooltip for one order box: the required item's sprite, how many the player has
 * against how many are needed, and the friendship and experience rewards. It also forwards pointer
 * enter and exit on the required item to two events. Awake stores the background and shadow
 * geometry and works out a shorter version of it, so Awake must run before RefreshContent.
 * RefreshContent then switches between the two versions depending on whether the help-request
 * button is shown.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class IntermediateBoxTip : MonoBehaviour
{
	public RectTransform bgTransform;
	public RectTransform shadowTransform;
	public Image requiredItemImage;
	public Text requiredItemInfoText;
	public Text friendshipRewardCountText;
	public Text expRewardCountText;

	public RectTransform expObj;
	public RectTransform friendshipObj;

	public RectTransform selfFillButton;
	public RectTransform requestHelpButton;

	public event Action Event_OnRequireItemPointerEnter;
	public event Action Event_OnRequireItemPointerExit;

	/// <summary>
	/// Geometry as set up in the scene, read once in Awake; it is put back whenever the
	/// help-request button is visible.
	/// </summary>
	private Vector2  bgCachedSize;
	private Vector2  shadowCachedSize;
	private Vector2  bgCachedPosition;
	private Vector2  shadownCachedPosition;

	/// <summary>
	/// Shorter geometry used when the help-request button is hidden, worked out in Awake from the
	/// cached values.
	/// </summary>
	private Vector2 bgNewSize;
	private Vector2 shadowNewSize;
	private Vector2  bgNewPosition;
	private Vector2 shadownNewPosition;

	/// <summary>
	/// Plain flag with no side effects; nothing in this class reads it.
	/// </summary>
	private bool isDisplaying;
	public bool IsDisplaying
	{
		get
		{
			return isDisplaying;
		}

		set
		{
			isDisplaying = value;
		}
	}

	private void Awake()
	{
		bgCachedSize = bgTransform.sizeDelta;
		bgCachedPosition = bgTransform.anchoredPosition;
		shadowCachedSize = shadowTransform.sizeDelta;
		shadownCachedPosition = shadowTransform.anchoredPosition;

		// The button height is read only here, so later changes to the button's size are not
		// picked up. Example: a background 200 high at y = 0 and a button 40 high give a size of
		// 200 - 40 = 160 and a position of 0 - 20 = -20.
		bgNewSize = new Vector2(bgCachedSize.x, bgCachedSize.y - requestHelpButton.sizeDelta.y);
		bgNewPosition = new Vector2 (bgCachedPosition.x, bgCachedPosition.y- requestHelpButton.sizeDelta.y /2);
		// The shadow follows the same rule: the button height comes off its y size, while its position
		// moves by half the height on y.
		shadowNewSize = new Vector2(shadowCachedSize.x, shadowCachedSize.y- requestHelpButton.sizeDelta.y);
		shadownNewPosition = new Vector2(shadownCachedPosition.x, shadownCachedPosition.y- requestHelpButton.sizeDelta.y * 0.5f);
	}

	public void RefreshContent(IntermediateBox box ,bool isCanRequestHelp)
	{
		requiredItemImage.sprite = box.BoxData.RequiredWareHouseItem.Sprite;
		requiredItemImage.SetNativeSize();

		// When the count reaches the need, the text is plain "count/need", for example "5/5".
		// Otherwise only the count is wrapped in a rich-text color tag, so 3 of 5 becomes
		// "<color=#F33D36>3</color>/5".
		if (box.BoxData.RequiredWareHouseItem.Count >= box.BoxData.NeedProductCount)
		{
			requiredItemInfoText.text = string.Format("{0}/{1}",box.BoxData.RequiredWareHouseItem.Count ,box.BoxData.NeedProductCount);
		}
		else
		{
			requiredItemInfoText.text = string.Format("<color=#F33D36>{0}</color>/{1}", box.BoxData.RequiredWareHouseItem.Count, box.BoxData.NeedProductCount);
		}

		friendshipRewardCountText.text = (box.BoxData.RewardFriendPoint).ToString();
		expRewardCountText.text = (box.BoxData.RewardExp).ToString();

		// Both branches assign absolute values taken from the cached fields. Calling this again
		// therefore never shrinks the background twice.
		if (isCanRequestHelp)
		{
			requestHelpButton.gameObject.SetActive(true);
			bgTransform.sizeDelta = bgCachedSize;
			bgTransform.anchoredPosition = bgCachedPosition;
			shadowTransform.sizeDelta = shadowCachedSize;
			shadowTransform.anchoredPosition = shadownCachedPosition;
		}
		else
		{
			requestHelpButton.gameObject.SetActive(false);
			bgTransform.sizeDelta = bgNewSize;
			bgTransform.anchoredPosition = bgNewPosition;
			shadowTransform.sizeDelta = shadowNewSize;
			shadowTransform.anchoredPosition = shadownNewPosition;
		}

		// Only x is replaced, with the fixed value 34 or -8, and y is kept. The experience row
		// moves over when the friendship row is shown or hidden.
		var expPositon = expObj.anchoredPosition;
		if (GameData.curPlayerModel == PlayerModel.FirendModel)
		{
			friendshipObj.gameObject.SetActive(true);
			expObj.anchoredPosition = new Vector2(34 , expPositon .y );
		}
		else
		{
			friendshipObj.gameObject.SetActive(false);
			expObj.anchoredPosition = new Vector2(-8, expPositon.y);
		}
	}

	/// <summary>
	/// Does nothing when no handler is subscribed; OnPointerExit works the same way.
	/// </summary>
	public void OnPointerEnter()
	{
		if (Event_OnRequireItemPointerEnter != null)
		{
			Event_OnRequireItemPointerEnter();
		}
	}

	public void OnPointerExit()
	{
		if (Event_OnRequireItemPointerExit != null)
		{
			Event_OnRequireItemPointerExit();
		}
	}
}
