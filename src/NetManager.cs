/*
 * Gives event identifiers for connecting, logging in, refreshing table data, updating game data
 * and handling server actions. Its values start at 5001, far above the other min/max identifier
 * blocks, which all stay below 160.
 */
using UnityEngine;

// the net value enum
public enum NetManager
{
	/// <summary>
	/// Each later member counts up by one from here, so ServerConnected is 5002 and FaceBookLogin
	/// is 5005. Inserting or reordering a member shifts every value after it.
	/// </summary>
	min = 5001,
	ServerConnected,
	ServerDisconnect,
	ServerConnectFailure,
	FaceBookLogin,

    LoginFinish,
    UpdatePlayLevelTableDate,
    UpdateCasinoTableDate,
    UpdateBuildingTableDate,
    UpdateBiologicalTableDate,
    UpdateProductTableDate,
	UpdateAchivementTableData,
	UpdateTerrain_ExtendTableData,
	UpdateRechargeTableData,
	UpdateNPC_LinkingTableData,
	UpdateInventory_DataTableData,
	UpdateLivestock_Product_DataTableData,

	User_Login_UserId,
	User_InfoUpdate,
	User_BuildingInfoUpdateFinish,
	User_RefreshGameDataInfo,
	
	GameData_PlantUpdate,
	GameData_LivestockUpdate,
	GameData_FactoryUpdate,
	GameData_Livestock_ProInfoUpdate,
	GmaeData_Factory_ProInfoUpdate,
	GameData_WarehouseUpdate,
	//------------------------------------//
	
	Server_ResponseMsg,
	
	Server_Init_WareHouse_Axtion,

    Server_Init_Playerdater_Axtion,

	Server_Init_Daily_Reward,
	
	Server_Init_One_Daily_Reward,


	WELVARO_CloseAnimaUI,

    WELVARO_CloseOilUI,

    Sever_Init_Black_Order,

    Server_Init_Plot,

    Server_Init_RandomReward,

	Server_Init_Trademarket,

	Server_Init_Trademarket_Action,

	Server_Init_Trademarket_Action_Frd,

	Server_Init_Trademarket_Frd,

	Server_Get_Trademarket_State,

	Server_Send_Trademarket_State,

	Server_Init_Port,

	Server_refresh_Init_Port,

	Server_Port_Action_Return,

	Server_Send_Operahouse_Action,

	Server_Change_Name_Icon,
	
	Server_Send_Water,

	Server_Send_AdvancedOrder,

	/// <summary>
	/// max comes out at 5051, one past Server_Send_AdvancedOrder at 5050, so min &lt; value &lt;
	/// max holds for exactly the real identifiers.
	/// </summary>
	max
}
