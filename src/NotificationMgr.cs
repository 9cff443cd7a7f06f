/*
 * Schedules local notifications when the app is paused, by reading remaining times from several
 * game models and passing a localized message and a due time to IOSNotificationMessage. Each check
 * runs on its own, so their order does not matter. Most checks take the longest remaining time in
 * their model and schedule only if it exceeds 600 seconds. The offline reminder is always
 * scheduled one day ahead. Resuming, or pausing before game data is loaded, clears notifications
 * instead, and Awake clears them at startup.
 */
using UnityEngine;
using System;
using UnityEngine.Advertisements;

public class NotificationMgr : MonoBehaviour {

	public static Action<NotificationMgr> Event_ApplicationPause;
	void Awake()
	{
		// Clears anything scheduled earlier before this object starts its work.
		IOSNotificationMessage.CleanNotification();
	}
	public void OneTime()
	{
	}
	public void OneTimeBigIcon()
	{
	}
	public void Repeating()
	{
		Debug.Log("开始发送秒20秒循环");
	}

	 void OnApplicationPause(bool paused)
	{
		// Scheduling needs both a pause and loaded game data; every other case, resume included,
		// takes the clearing branch.
		if (paused && PlayerDate.Instance.isGetGamedata) 
		{
			//工厂产品完成通知
			FactoryNotification();
			//牛奶完成通知
			FarmingNotification();
			//农场完成材料通知
			FarmlandNotification();
			//商船完成通知
			IntermediateOrdersShipBackNotification();
			//表演完成通知
			OperaHouseNotification();

			//大飞机排队完成通知
			AirWillFlyNotification();
			//飞机飞回去通知
			AirBackNotification();
			
			//玩家长时间离线通知
			PlayerLeaveLongTimeNotification();
			//材料交易所物品售出通知
			TradeMarketSellItemNotification();
			//小船回来通知
			TradersBackNotification();
		}
		else {
			IOSNotificationMessage.CleanNotification();
		}
	}

	/// <summary>
	/// 工厂产品完成通知
	/// </summary>
	void FactoryNotification()
	{
		// Holds the queue total for the current building and is reset for each building.
		int index = 0;
		int maxRemainTime = 0;
		System.Collections.Generic.Dictionary<int, FactoryBuildingData> dict = FactoryModel.BuildingDataDict;
		foreach (FactoryBuildingData data in dict.Values) 
		{
			index = 0;
			// Adds up every grid box of the building. A running box with a timer adds its
			// remaining seconds, and any other box adds its full MaturationTime. Example: one
			// running box with 120 s left plus two others at 300 s each gives 720.
			for(int boxIndex = 0; boxIndex < data.BoxDataList.Count; boxIndex ++)
			{
				if(data.BoxDataList[boxIndex].Status == RALREREL.Factory_grid_status.FACTORY_GRID_STATUS_RUNNING &&
				   data.BoxDataList[boxIndex].CompleteTimeDelay != null)
				{
					index += (int)data.BoxDataList[boxIndex].CompleteTimeDelay.GetRemainingTime();
				}
				else
				{
					index += data.BoxDataList[boxIndex].MaturationTime;
				}
			}
			
			// Keeps the largest building total, so the notification matches the building that
			// finishes last.
			if(index > maxRemainTime)
			{
				maxRemainTime = index;
			}
		}
		// Totals of 600 seconds or less schedule nothing, and the same floor applies in the checks
		// below. With the 720 example the message is due 720 s from now.
		if (maxRemainTime > 600) {
			IOSNotificationMessage.NotificationMessage (TableMgr.GetLanguageValue (110010), DateTime.Now.AddSeconds (maxRemainTime), false, "");
		}
	}
	
	/// <summary>
	/// 牛奶完成通知
	/// </summary>
	void FarmingNotification()
	{
		int index = 0;
		int param = 0;
		// Takes the longest remaining product timer across every animal in every farm. Animals
		// without a timer are skipped, and if none has one the value stays 0 and nothing is
		// scheduled.
		foreach (FarmData data in FarmDataModel.FarmDataDic.Values) {
			foreach (FarmBiologyData biology in data.BiologyDict.Values) {
				if (biology.ProductDelayTimer != null) {
					param = (int)biology.ProductDelayTimer.GetRemainingTime();
					if(index < param)
					{
						index = param;
					}
				}
				
			}
		}
		if (index > 600) {
			// This is the only call here that passes a non-empty audio name.
			IOSNotificationMessage.NotificationMessage (TableMgr.GetLanguageValue (110001), DateTime.Now.AddSeconds (index), false,"cowhouse");
		}
	}
	
	/// <summary>
	/// 农场完成材料通知
	/// </summary>
	void FarmlandNotification()
	{
		int index = 0;
		int param = 0;
		// Uses the same longest-timer rule over the planting entries that have a JishiTime timer.
		foreach (PlantingData data in PlantingfieldModel.BothPlantDict.Values)
		{
			if(data.JishiTime != null)
			{
				param = (int)data.JishiTime.GetRemainingTime();
				if(index < param)
				{
					index = param;
				}
			}
		}
		
		if(index > 600)
		{
			IOSNotificationMessage.NotificationMessage(TableMgr.GetLanguageValue(110002), DateTime.Now.AddSeconds(index), false, "");
		}
	}
	/// <summary>
	/// 商船完成通知
	/// </summary>
	void IntermediateOrdersShipBackNotification()
	{
		int index = 0;
		int param = 0;
		foreach (IntermediateShip ship in IntermediateOrderModel.ShipDict.Values) {
			// Ships without data or without a return timer are skipped.
			if (ship.ShipData != null && ship.ShipData.BackInTimeDelay != null) {
				param = (int)ship.ShipData.BackInTimeDelay.GetRemainingTime();
				if(index < param)
				{
					index = param;
				}
			}
		}
		if (index > 600) {
			IOSNotificationMessage.NotificationMessage (TableMgr.GetLanguageValue (110003), DateTime.Now.AddSeconds (index), false,"");
		}
	}
	/// <summary>
	/// 表演完成通知
	/// </summary>
	void OperaHouseNotification()
	{
		// OverTime is used as seconds remaining, since it goes straight into AddSeconds.
		if (OperahouseSystem.instance.OverTime > 600) {
			IOSNotificationMessage.NotificationMessage (TableMgr.GetLanguageValue (110004), DateTime.Now.AddSeconds (OperahouseSystem.instance.OverTime), false,"");
		}
	}

	/// <summary>
	/// 大飞机排队完成通知
	/// </summary>
	void AirWillFlyNotification()
	{
		// Needs key 200032 to be present whenever the dictionary is non-empty, because the indexer
		// throws for an absent key.
		if (AdvancedOrderModel.PlaneDataDict.Count > 0 && AdvancedOrderModel.PlaneDataDict [200032].PlaneState == PlaneState.loading) {
			// Subtracts one hour from the remaining time. Example: 5400 s left gives 1800, so the
			// message is due in 30 minutes. With 4000 s left the result is 400, and nothing is
			// scheduled.
			int index = (int)AdvancedOrderModel.PlaneDataDict [200032].EndTimeDelay.GetRemainingTime () - 3600;
			if (index > 600) {
				IOSNotificationMessage.NotificationMessage(TableMgr.GetLanguageValue(110005),DateTime.Now.AddSeconds(index),false,"");
			}

		}
	}

	/// <summary>
	/// 飞机飞回去完成通知
	/// </summary>
	void AirBackNotification()
	{
		if (AdvancedOrderModel.PlaneDataDict.Count > 0 && AdvancedOrderModel.PlaneDataDict [200032].PlaneState == PlaneState.waitNext) {
			// In the waitNext state the full remaining time is used, with no hour taken off.
			int index = (int)AdvancedOrderModel.PlaneDataDict [200032].EndTimeDelay.GetRemainingTime ();
			if (index > 600) {
				IOSNotificationMessage.NotificationMessage(TableMgr.GetLanguageValue(110006),DateTime.Now.AddSeconds(index),false,"");
			}
			
		}
	}

	/// <summary>
	/// 玩家长时间离线通知
	/// </summary>
	void PlayerLeaveLongTimeNotification()
	{
		// Has no threshold, so every qualifying pause schedules this for 24 hours later.
		IOSNotificationMessage.NotificationMessage(TableMgr.GetLanguageValue(110007),DateTime.Now.AddDays(1),false,"");
	}
	/// <summary>
	/// 材料交易所物品售出通知
	/// </summary>
	void TradeMarketSellItemNotification()
	{
		
	}
	/// <summary>
	/// 小船回来通知
	/// </summary>
	void TradersBackNotification()
	{
		// ShipDict is a single object with one finish timer here, not a collection.
		if (PortOfEntryModel.ShipDict != null && PortOfEntryModel.ShipDict.FinishTimeTimeDelay != null) {
			int index = (int)PortOfEntryModel.ShipDict.FinishTimeTimeDelay.GetRemainingTime ();
			if (index > 600) {
				IOSNotificationMessage.NotificationMessage(TableMgr.GetLanguageValue(110009),DateTime.Now.AddSeconds(index),false,"");
			}
		}
	}
}
