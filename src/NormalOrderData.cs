/*
 * Holds one normal black market order built from a server ticket. It has the same fields as the
 * limited order, except RefreshTime, which is taken from normal_create_time. Setting OrderState
 * raises Event_OnOrderStateChanged.
 */
using RALREREL;
using System;

public class NormalOrderData
{
	public Action Event_OnOrderStateChanged;

	private BlackOrderState orderState;

	private int needItem;

	private int needItemCount;

	private int rewardItem;

	private int rewardItemCount;

	private int onlyId;

	private int refreshTime;

	private TimeDelayData orderTimer;

	public bool CanComplete
	{
		get
		{
			// Same rule as the limited order: the order must be in Playing state, with at least
			// NeedItemCount of needItem in the warehouse.
			return this.orderState == BlackOrderState.Playing && WarehouseModel.GetItemCount(this.needItem) >= this.NeedItemCount;
		}
	}

	public int NeedItem
	{
		get
		{
			return this.needItem;
		}
		set
		{
			this.needItem = value;
		}
	}

	public int NeedItemCount
	{
		get
		{
			return this.needItemCount;
		}
		set
		{
			this.needItemCount = value;
		}
	}

	public int RewardItem
	{
		get
		{
			return this.rewardItem;
		}
		set
		{
			this.rewardItem = value;
		}
	}

	public int RewardItemCount
	{
		get
		{
			return this.rewardItemCount;
		}
		set
		{
			this.rewardItemCount = value;
		}
	}

	public BlackOrderState OrderState
	{
		get
		{
			return this.orderState;
		}
		// The event is raised on every assignment, even when the value does not change.
		set
		{
			this.orderState = value;
			if (this.Event_OnOrderStateChanged != null)
			{
				this.Event_OnOrderStateChanged();
			}
		}
	}

	public int OnlyId
	{
		get
		{
			return this.onlyId;
		}
		set
		{
			this.onlyId = value;
		}
	}

	public int RefreshTime
	{
		get
		{
			return this.refreshTime;
		}
		set
		{
			this.refreshTime = value;
		}
	}

	public TimeDelayData OrderTimer
	{
		get
		{
			return this.orderTimer;
		}
		set
		{
			this.orderTimer = value;
		}
	}

	/// <summary>
	/// The initializer sets OrderState on a new object whose event has no subscribers, so parsing
	/// raises nothing.
	/// </summary>
	public static NormalOrderData ParseFromServerToClient(Black_market_ticket infor)
	{
		return new NormalOrderData
		{
			OnlyId = (int)infor.only_id,
			NeedItem = (int)infor.need_item.need_id,
			NeedItemCount = (int)infor.need_item.need_num,
			RewardItem = (int)infor.reward_item.reward_id,
			RewardItemCount = (int)infor.reward_item.reward_num,
			OrderState = (BlackOrderState)infor.status,
			RefreshTime = (int)infor.normal_create_time
		};
	}
}
