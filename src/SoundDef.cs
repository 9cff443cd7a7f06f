/*
 * Names the sound clips the game plays, as string constants grouped by what triggers them: music,
 * UI feedback, rewards, building, animals, farming and the casino. Only the string values matter
 * to code that uses them, and they often differ from the field name in case or spelling, such as
 * levelUP holding "levelUp" or screenShots holding "ScreenShots".
 */
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour but declares only constants, which are reached as SoundDef.BGM and
/// need no component instance.
/// </summary>
public class SoundDef : MonoBehaviour {

    // 背景音乐
    public const string BGM = "bgm";

    // 获得金币
    public const string getCoin = "getCoin";
   
    // 获得经验
    public const string getXp = "getXp";

    // 获得钻石
    public const string getDiamond = "getDiamond";

    // UI打开
    public const string UI_open = "UI_open";

    // UI关闭
    public const string UI_close = "UI_close";

    // UI点中
    public const string UI_tap = "UI_tap";

    // 海浪拍打声
    public const string waves = "waves";

    // 水桶落水声
    public const string waterDrop = "waterDrop";

    // 鸟叫声1
    public const string Bird1 = "Bird1";

    // 鸟叫声2
    public const string Bird2 = "Bird2";

    // 鸟叫声3
    public const string Bird3 = "Bird3";

    // 升级
    public const string levelUP = "levelUp";

    // 成就完成
    public const string achievement = "achievement";

    // 装水
    public const string waterpour = "waterpour";

    // 进入编辑
    public const string editstart = "editstart";

    // 编辑完成
    public const string editcomfirm = "editcomfirm";

    // 开始建造
    public const string buildstart = "buildstart";

    // 建造完成
    public const string builddone = "builddone";

    // UI返回
    public const string UI_negtive = "UI_negtive";

    // 收取物品
    public const string collectItem = "collectItem";

    // 牛舍声音
    public const string cowhouse = "cowhouse";

    // 点击牛
    public const string cowtap = "cowtap";

    // 鱼饵落入
    public const string feed="feed";

    // 蚕舍声音
    public const string silkworm = "silkworm";

    // 点击蚕
    public const string silkwormtap = "silkwormtap";

    // 蜂舍声音
    public const string beehouse = "beehouse";

    // 点击蜜蜂
    public const string beetap = "beetap";

    // 镰刀
    public const string sythe = "sythe";

    // 采麦加工完成声音
    public const string getFarm = "getFarm";

    // 播种
    public const string plant = "plant";

    // UI点击确认
    public const string UI_yes = "UI_yes";

    // 开启宝箱
    public const string completebox = "completebox";

    // 船吹哨
    public const string ship = "ship";

    // 飞机起飞
    public const string airfly = "airfly";
    
    // 飞机降落
    public const string airdown = "airdown";

    // 国外订单结束声
    public const string endfilm = "endfilm";

    // 国外订单获得物品
    public const string getitems = "getitems";

    // 油井升级
    public const string upgradeoil = "upgradeoil";

    // 进入礼物室
    public const string oilenter = "oilenter";

    // 重建清除废墟声
    public const string clear = "clear";

    // 屏幕截图
    public const string screenShots = "ScreenShots";

    // 喷火嗡嗡声 
    public const string Chuover = "Chuover";

    public const string Add = "Add";
    public const string Del = "Add";

    // 蓄水罐播放
    public const string watertank = "watertank";

    // 茧屋
    public const string Cocoonery = "Cocoonery";

    //赌场启动
    public const string GCstart = "GCstart";
    //赌场结束
    public const string GCover = "GCover";
    //打中连线
    public const string slotwin = "slotwin";
    //未打中连线
    public const string slotfail = "slotfail";
    //旋转开始
    public const string wheelsoundwithstick = "wheelsoundwithstick";
	//电梯
	public const string Liftbuild = "Liftbuild";
	//浇水
	public const string watering = "watering";
	//镰刀
	public const string sickle="sickle";
	//钻石消耗
	public const string PayDiamond="PayDiamond";
	//各模块经验增长
	public const string getExp="getExp";
	//蛤蜊换水
	public const string feedclam="feedclam";
	//点击港口船
	public const string wharf="wharf";
	//点击市场
	public const string market="market";
	//点击剧院
	public const string Theatre="Theatre";
	//点击赌场
	public const string Casino="Casino";
	//随机奖励宝箱盒
	public const string rewardBox="rewardBox";
	//水桶
	public const string watertanktap="watertanktap";
    //烟花礼花
    public const string firework = "Firework";

    /// <summary>
    /// Values from here on start with a capital or contain a hyphen, unlike most keys above, so
    /// copy each value exactly when you add or look up a clip.
    /// </summary>
    public const string tapGround = "TapGround";

    public const string tapanimal = "tapanimal";

    /// <summary>
    /// The value is hyphenated, "tap-Funitrue", even though the field name is not.
    /// </summary>
    public const string tapFunitrue = "tap-Funitrue";
    public const string changeGround = "ChangeGround";

    public const string buildover = "buildover";

	
}
