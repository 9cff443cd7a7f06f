/*
 * Shows one entry of a regular order list. The Data setter moves the warehouse count subscription
 * to the new order's needed item and picks the view; with null it shows only the unlock button.
 * Whenever the order has a timer, Update refreshes the countdown and the skip price, and a free
 * label replaces the price once RefreshTime is 30 or less ahead of the server timestamp. Clicks
 * only raise the public Action events with this entry, and unlike LimitOrderUI there is no
 * animation lock.
 */
using RALREREL;
using System;
using UnityEngine;
using UnityEngine.UI;

public class NormalOrderUI : UIWrapContentItem
{
	public Action<int, int, NormalOrderUI> Event_CompleteNormalOrder;

	public Action<NormalOrderUI> Event_SkipNormalOrderWaitTime;

	public Action<NormalOrderUI> Event_DeleteNormalOrder;

	public Action<int, NormalOrderUI> Event_UnlockNormalOrder;

	public RectTransform notStartState;

	public Text timeBeforStart;

	public Button skipButton;

	public Image costImage;

	public Text costText;

	public Text freeText;

	public RectTransform playingState;

	public Image rewardItem;

	public Text rewardItemCount;

	public Image needItem;

	public Text needItemCount;

	public Button completeButton;

	public Button deleteButton;

	public Button unlockButton;

	public Text diamondCount;

	/// <summary>
	/// Current order; assign it through Data so that the needed-item subscription follows it.
	/// </summary>
	private NormalOrderData data;

	private TimeSpan timeSpan;

	/// <summary>
	/// Price last passed to SetCurrencyCount, sent with the unlock event.
	/// </summary>
	private int currentCount;

	public NormalOrderData Data
	{
		get
		{
			return this.data;
		}
		set
		{
			if (this.data != null)
			{
				// Unhook the old order's needed item so a recycled entry stops reacting to it.
				WarehouseModel.GetItemData(this.data.NeedItem).Event_CountChanged -= new Action<WarehouseItemData, int>(this.OnNeedItemCountChanged);
			}
			this.data = value;
			if (this.data != null)
			{
				BlackMarketModel.BlackMarketOrderCanComplete();
				WarehouseModel.GetItemData(this.data.NeedItem).Event_CountChanged += new Action<WarehouseItemData, int>(this.OnNeedItemCountChanged);
				this.InitializeUI();
			}
			else
			{
				// No order: only the unlock button shows, and SetCurrencyCount supplies its price
				// text.
				this.unlockButton.gameObject.SetActive(true);
				this.playingState.gameObject.SetActive(false);
				this.notStartState.gameObject.SetActive(false);
			}
		}
	}

	private void OnNeedItemCountChanged(WarehouseItemData itemData, int change)
	{
		BlackMarketModel.BlackMarketOrderCanComplete();
		// Recolors have/need with the same rule as InitializeUI; holding 3 of 5 colors only the 3.
		int itemCount = WarehouseModel.GetItemCount(this.data.NeedItem);
		if (itemCount >= this.data.NeedItemCount)
		{
			this.needItemCount.text = string.Concat(new object[]
			{
				"<color=#78D800FF>",
				itemCount,
				"/",
				this.data.NeedItemCount,
				"</color>"
			});
		}
		else
		{
			this.needItemCount.text = string.Concat(new object[]
			{
				"<color=#F33D36FF>",
				itemCount,
				"</color>/",
				this.data.NeedItemCount
			});
		}
	}

	private void Start()
	{
		this.skipButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnSkipButtonClick));
		this.completeButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnCompleteButtonClick));
		this.deleteButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnDeleteButtonClick));
		this.unlockButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnUnlockButtonClick));
	}

	private void Update()
	{
		if (this.data != null && this.data.OrderTimer != null)
		{
			// Remaining time is cut to whole seconds, and Hours drops whole days.
			this.timeSpan = new TimeSpan(0, 0, (int)this.data.OrderTimer.GetRemainingTime());
			this.timeBeforStart.text = this.timeSpan.Hours.ToString("00") + ":" + this.timeSpan.Minutes.ToString("00") + ":" + this.timeSpan.Seconds.ToString("00");
			this.costImage.gameObject.SetActive(true);
			// Price is recomputed every frame from the gap to RefreshTime: with a gap of 31 the
			// price shows, and with 30 or less it is hidden and the free label shows instead.
			this.costText.text = ComUtil.GetSkipDiamondByTime(this.data.RefreshTime - GameData.mServerTimestamp).ToString();
			this.freeText.gameObject.SetActive(false);
			if (this.data.RefreshTime - GameData.mServerTimestamp <= 30)
			{
				this.costImage.gameObject.SetActive(false);
				this.freeText.gameObject.SetActive(true);
				this.freeText.text = TableMgr.GetLanguageValue(PB_TABLE_NAME.LANGUAGE_CODE._limit_free_order);
			}
		}
	}

	public void InitializeUI()
	{
		this.unlockButton.gameObject.SetActive(false);
		// Delete state shows the waiting view with the countdown and skip button; any other state
		// shows need and reward with a colored have/need count. Needs data to be non-null.
		if (this.data.OrderState == BlackOrderState.Delete)
		{
			this.playingState.gameObject.SetActive(false);
			this.notStartState.gameObject.SetActive(true);
		}
		else
		{
			this.playingState.gameObject.SetActive(true);
			this.notStartState.gameObject.SetActive(false);
			this.needItem.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(this.data.NeedItem.ToString());
			this.rewardItem.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(this.data.RewardItem.ToString());
			this.rewardItemCount.text = this.data.RewardItemCount.ToString();
			int itemCount = WarehouseModel.GetItemCount(this.data.NeedItem);
			if (itemCount >= this.data.NeedItemCount)
			{
				this.needItemCount.text = string.Concat(new object[]
				{
					"<color=#78D800FF>",
					itemCount,
					"/",
					this.data.NeedItemCount,
					"</color>"
				});
			}
			else
			{
				this.needItemCount.text = string.Concat(new object[]
				{
					"<color=#F33D36FF>",
					itemCount,
					"</color>/",
					this.data.NeedItemCount
				});
			}
		}
	}

	/// <summary>
	/// Only stores and displays the price; the Data setter decides whether the unlock button is
	/// visible.
	/// </summary>
	public void SetCurrencyCount(int value)
	{
		this.currentCount = value;
		this.diamondCount.text = value.ToString();
	}

	private void OnDeleteButtonClick()
	{
		if (this.Event_DeleteNormalOrder != null)
		{
			this.Event_DeleteNormalOrder(this);
		}
	}

	private void OnCompleteButtonClick()
	{
		if (this.Event_CompleteNormalOrder != null)
		{
			this.Event_CompleteNormalOrder(this.data.NeedItem, this.data.NeedItemCount, this);
		}
	}

	private void OnSkipButtonClick()
	{
		if (this.Event_SkipNormalOrderWaitTime != null)
		{
			this.Event_SkipNormalOrderWaitTime(this);
		}
	}

	private void OnUnlockButtonClick()
	{
		if (this.Event_UnlockNormalOrder != null)
		{
			// Sends the price from SetCurrencyCount, which is 0 if it was never called.
			this.Event_UnlockNormalOrder(this.currentCount, this);
		}
	}
}
