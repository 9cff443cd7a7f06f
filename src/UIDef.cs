/*
 * Maps UI panel names to Canvas sorting orders for the game's screens. Each panel has a string
 * constant, and GetDepth switches on that string to return an order from 1001 to 1049; within one
 * sorting layer, panels with higher numbers draw over lower ones. GetPlaneDistance turns such an
 * order into a small negative offset. NetIsLoading in GameDef, for instance, asks for
 * "PanelLoadingNetUI" and receives 1042.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
///  UI&MapDef for Game .
/// </summary>
/// 
public class UIDef
{
    #region Const UI Path
    /// <summary>
    /// GetDepth compares these string values, so a caller must pass the value, such as
    /// "PanelMainUI", and not the field name.
    /// </summary>
    public const string InformUI = "InformUI";                                 // 通知界面
    public const string ReconnectUI = "ReconnectUI";                           // 重连UI
    public const string NetErrorUI = "NetErrorUI";                             // 网络错误UI
    public const string CompareDataUnEqualUI = "CompareDataUnEqualUI";         // 数据对比UI

    public const string MainUI = "PanelMainUI";                                //  主 界面
    public const string GameEditorUI = "PanelGameEditorUI";                    //  编辑模式 界面
    public const string GM_ModelUI = "panelGM_EditorUI";                       //GM命令模式 界面
    public const string RankingUI = "PanelRankingUI";                          //  排行界面
    public const string WarehouseUI = "WarehouseUI";                           //  仓库界面
    public const string WarehouseHelpUI = "WarouseHelpUI";                     //  仓库帮助界面
    public const string PanelDailyUI = "PanelDailyrewardUI";                   //  每日奖励界面
    public const string PanelOperahouseUI = "PanelOperahouseUI";               //  歌剧院界面
    public const string SetUI = "PanelSettingUI";                              //  设置界面
    public const string TownHallUICtrl = "TownHallUI";                         //  市政厅界面
    public const string FactoryUI = "FactoryUI";                               //  加工厂界面
    public const string PlantingfieldUI = "PlantingfieldUI";                   //  种植场界面
    public const string PrimaryOrderUICtrl = "PrimaryOrderUI";                 //  初级订单
    public const string IntermediateOrderUICtrl = "IntermediateOrderUI";       //  中级订单
    public const string PanelTradeMarketUI = "TradeMarketUI";                  //  贸易市场界面
    public const string PanelPortOfEntrytUICtrl = "PortOfEntryUI";             //  港口界面
    public const string PanelActivityinterfaceUI = "PanelActivityinterfaceUI"; //  黑市界面（玩家自己上黑市的）
    public const string LoadingNetUI = "PanelLoadingNetUI";                    // 网络加载界面
    public const string MiningGameUI = "MiningGameUICtrl";                     // 挖矿小游戏
    public const string CaptureUI = "CaptureUI";                                // 抓获小游戏动物界面
    public const string ActivityUI = "PanelActivityUI";                                // 活动界面
    public const string PanelTheShopUICtrl = "PanelTheShopUICtrl";
    public const string PanelFarmUICtrl = "PanelFarmUICtrl";
    public const string PanelInfoUICtrl = "PanelInfoUICtrl";
    public const string PanelInfoFloatUICtrl = "PanelInfoFloatUICtrl";
    public const string PanelBuyShopUICtrl = "PanelBuyShopUICtrl";
    public const string PanelOilUICtrl = "PanelOilUICtrl";
    public const string PanelRenewResourcesUI = "PanelRenewResourcesUI";
    public const string PanelCasinoUI = "PanelCasino";
    public const string PanelRewardUI = "PanelReward";
    public const string PanelDramaUI = "PanelDrama";
    public const string AdvancedOrderUI = "AdvancedOrderUI";
    public const string PanelBlackUICtrl = "PanelBlackUI";
    public const string AchievementPrompt = "AchievementPrompt";
    public const string PanelFriendUI = "PanelFriendUI";
    public const string PanelFriendMainUI = "PanelFriendMainUI";
    public const string TutorialUI = "TutorialUI";
    public const string PanelRateUI = "PanelRateUI";
    public const string LoadingUI = "LoadingUI";
    public const string DailyTaskUI = "DailyTaskUI";
    public const string SpecialPiecesShop = "PiecesShop";
    public const string ThirdPartyPaymentUI = "ThirdPartyPaymentUI";
    public const string SaveAccountUI = "SaveAccountUI";
    public const string LevelUpUI = "LevelUpUI";


    /// <summary>
    /// 界面深度
    /// </summary> 
    public const int MAX_UI_DEPTH = 1050;
    #endregion

    /// <summary>
    /// 游戏相关的界面对应的Layer
    /// </summary>
    /// 
    #region Const Game UI Depth

    static Dictionary<string, int> gs;

    /// <summary>
    /// 小于2 1 = main ubis  2 = info panel 3 = priamry O  大于10 10= modal ubis
    /// </summary>
    /// <param name="uiName"></param>
    /// <returns></returns>
    public static int GetDepth(string uiName)
    {

        // Case labels are the constants above, so any string not among their values, null
        // included, falls through to 0. Every panel constant declared here has a case. Several
        // panels share a depth: MainUI and PanelFriendMainUI both get 1001, and MiningGameUI's
        // 1010 equals that of the settings and info panels below.
        switch (uiName)
        {
            case MainUI:
            case PanelFriendMainUI:
                return 1001;
            case PanelTheShopUICtrl:
            case PanelFarmUICtrl:
            case WarehouseUI:
            case WarehouseHelpUI:
            case PanelOperahouseUI:
            case GameEditorUI:
            case PanelOilUICtrl:
            case FactoryUI:
            case PanelRenewResourcesUI:
            case PanelCasinoUI:
            case IntermediateOrderUICtrl:
            case PanelBlackUICtrl:
            case AdvancedOrderUI:
            case PanelActivityinterfaceUI:
            case PanelFriendUI:
            case GM_ModelUI:
            case DailyTaskUI:
            case SpecialPiecesShop:
            case CaptureUI:
                return 1002;                                                 
            case PrimaryOrderUICtrl:
                return 1003;
            case PanelPortOfEntrytUICtrl:
                return 1004;
            case PanelTradeMarketUI:
                return 1005;
            case PlantingfieldUI:
            case PanelBuyShopUICtrl:
            case PanelRateUI:
            case SaveAccountUI:
                return 1009;
            case MiningGameUI:
                return 1010;

            // 不是概念的  这里汇总在一起了
            case ActivityUI:
            case PanelInfoUICtrl:
            case PanelInfoFloatUICtrl:
            case PanelDailyUI:
            case TownHallUICtrl:
            case PanelRewardUI:
                            
            case SetUI:      
                return 1010;
            case LevelUpUI:
            case ThirdPartyPaymentUI:
                return 1011;
            case AchievementPrompt:
            case RankingUI:
                return 1020;                          
            case PanelDramaUI:
                return 1030;
            // Tutorial, loading and network screens sit at 1040 to 1049, above the ordinary panels
            // at 1001 to 1030. ReconnectUI gets the top value 1049, one below MAX_UI_DEPTH.
            case TutorialUI:
                return 1040;          
            case LoadingUI:
                return 1041;
            case LoadingNetUI:                              // 网络加载
                return 1042;       
            case CompareDataUnEqualUI:                      // 数据对比
            case NetErrorUI:
                return 1043;
            case InformUI: 
                return 1044;            // 级别较低 
            case ReconnectUI:
                return 1049;      
        }
        // 0 marks an unknown name. A caller that uses it as a sorting order gets a value below
        // every listed panel.
        return 0;
    }


    /// <summary>
    ///谁离摄像头近，就离他小  
    /// 正数往前移动
    /// </summary>
    /// <param name="sortingOrder"></param>
    /// <returns></returns>
    public static int GetPlaneDistance(int sortingOrder)
    {
        // Keeps the last three digits of the order and negates them, so 1042 becomes -42 and 1001
        // becomes -1. Orders that differ by a multiple of 1000 map to the same distance, and
        // because C# % keeps the sign of the dividend, a negative order gives a positive result.
        return -(sortingOrder % 1000);
    }
    #endregion
}
