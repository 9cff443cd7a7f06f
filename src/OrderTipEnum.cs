/// <summary>
/// Icon keys for order and notification tips, numbered 0 to 10 in the order they are declared, so
/// inserting a key renumbers every key after it.
/// </summary>
public enum OrderTipEnum
{
	Game_boxComplete_icon,
	Game_collectBox_icon,
	Game_junOrder_Complete_icon,
	Game_sendShip_icon,
	Game_takeoff_icon,
	Game_market_tips_icon,
	Game_videoBuilding_tip_icon,
	Game_profile_picture_icon,
	Game_achievement_get_icon,
	OrderUnderground_limitedOrder_icon,
	OrderUnderground_normalOrder_icon,
}
