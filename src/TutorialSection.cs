/// <summary>
/// Sections numbered 0 to 12 in the order they are declared. Limit sits at 0 and is therefore the
/// default, and inserting a section renumbers all sections after it.
/// </summary>
public enum TutorialSection
{
	Limit,
	ExtendPlantField,
	IntermediateOrder,
	RequestFriendHelp,
	UpgradeWarehouse,
	TradeMarket,
	AdvancedOrder,
	OilWell,
	BlackMarket,
	ExtendTerrain,
	RenewResources,
	VisitNPCIsland,
	Operahouse,
}
