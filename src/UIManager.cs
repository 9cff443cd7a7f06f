/// <summary>
/// Members hold identifiers 75 to 97, with min at 74 and max at 98. Adding one member would raise
/// continueTutorial to 98 and max to 99, which is TableDataManager's first member.
/// </summary>
public enum UIManager
{
	min = 74,
	Building_OrderAirPort_RefreshTime,
	LoadShopUI,
	hungryText,
	stuffNotEnough,
	stuffNotEnoughReturn,
	costNotEnough,
	wareAndRepair,
	RepairReturn,
	deleteOrder,
	deleteOrderReturn,
	levelUp,
	showInfo,
	openBuyShop,
	friendDrama,
	closeAll,
	deleteFloat,
	showDeleteAnim,
	festivalNotEnough,
	renewResRecoverMove,
	updateCount,
	goldToDiamond,
	enterMainFriendUI,
	continueTutorial,
	max
}
