/// <summary>
/// Members hold identifiers 1 to 11, with min at 0 and max at 12. Because min is zero, an unset
/// value reads as min rather than as any request.
/// </summary>
public enum TipManager
{
	min = 0,
	ReqBuilding_Housing_LeafShow,
	ReqBuilding_TianTip_Off,
	ReqBuilding_TianTip_On,
	ReqBuilding_TianTip_Restore,
	ReqBuilding_DecorationTip_Off,
	ReqBuilding_DecorationTip_On,
	ReqBuilding_Tip_On,
	ReqBuilding_Tip_Off,
	ReqBuilding_HideAllTip,
	ReqBuilding_ShowAllTip,
	ReqLoading_SliderUpdate,
	max
}
