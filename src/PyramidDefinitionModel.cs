/*
 * Static store for pyramid mining level data, plus the routine that places debris on GameTerrain's
 * block dictionary. LoadData reads the level and object tables and builds the pavement sprite map.
 * It also parses each level's range string, fixed-debris string and random-debris string into
 * per-stage dictionaries. A stage is selected by GetLevelData, or in editor mode by the strings
 * kept from EditorLoadData, and this fills the working tables fixedDebrisPostion and
 * randDebrisMount. StartInitGameTerrain then places every fixed piece through isCanPutIn and
 * PutInBlock, calls GameTerrain to build start, end and random blocks, and restarts through
 * IsFailRand while isFailRandTerrain is set, up to Max_Rand_Mount times.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Define.
/// </summary>
public static class PyramidDefinitionModel
{
    #region 数据定义
    /// <summary>
    /// The self terrain data.
    /// </summary>
    public static List<TerrainBlockData> selfTerrainData = new List<TerrainBlockData>();
    /// <summary>
    /// The self obstacle data.
    /// </summary>
    public static List<ObstacleBlockData> selfObstacleData = new List<ObstacleBlockData>();
    /// <summary>
    /// The self special data.
    /// </summary>
    public static List<BasicBlockData> selfSpecialData = new List<BasicBlockData>();

    /// <summary>
    /// Npc 方格本身
    /// </summary>
    public static PyrNpcData selfNpc = new PyrNpcData();

    /// <summary>
    /// The both pavement sprite.
    /// 人行道精灵 根据lic Key 找到对应方向 和 方位的精灵
    /// </summary>
    public static Dictionary<int, PavementInformation> bothPavementSprite = new Dictionary<int, PavementInformation>();
    /// <summary>
    /// The level date.
    /// 起始关卡值 对应关卡值
    /// </summary>
    public static Dictionary<int, IntPostion> levelDate = new Dictionary<int, IntPostion>();

    /// <summary>
    /// The both fixed debris postion.
    /// 渔场id 物体ID 物体的放置位置
    /// </summary>
    public static Dictionary<int, Dictionary<int, List<IntPostion>>> bothFixedDebrisPostion = new Dictionary<int, Dictionary<int, List<IntPostion>>>();

    /// <summary>
    /// The both rand debris mount.
    /// 渔场位置你ID  物体ID 物体的数量 最小 最大
    /// </summary>
    public static Dictionary<int, Dictionary<int, IntPostion>> bothRandDebrisMount = new Dictionary<int, Dictionary<int, IntPostion>>();
    /// <summary>
    /// The fixed debris postion.
    /// 固定碎片位置
    /// </summary>
    public static Dictionary<int, List<IntPostion>> fixedDebrisPostion = new Dictionary<int, List<IntPostion>>();

    /// <summary>
    /// The rand debris mount.
    /// 随机出来结果 物体id 数量
    /// </summary>
    public static Dictionary<int, int> randDebrisMount = new Dictionary<int, int>();
    /// <summary>
    /// The both level data.
    /// 关卡信息 json中获取数据
    /// </summary>
    public static List<PyramidLevel> bothleveData = null;
    /// <summary>
    /// The both object.
    /// 物品信息 json中获取数据
    /// </summary>
    public static List<PyramidObject> bothObject = null;

    /// <summary>
    /// The rand pavement_ mix.
    /// 随机 人行道 最小概念
    /// </summary>
    public const float Rand_Pavement_Min = 0.3f;
    /// <summary>
    /// The rand pavement_ max.
    /// 随机 人行道 最大概念
    /// </summary>
    public const float Rand_Pavement_Max = 0.5f;
    /// <summary>
    /// The onlyID.
    /// 独立物品区分 随机出现的  成功后累计自加 不影响最大失败次数
    /// </summary>
    public static int onlyIDAccumulated = 1;

    /// <summary>
    /// isFailRandTerrain is only read and cleared in this class. RandMount counts restarts across
    /// calls, and nothing here sets it back to zero.
    /// </summary>
    public static bool isFailRandTerrain = false;
    public static int RandMount = 0;
    public const int Max_Rand_Mount = 10;
    #endregion

    #region 数据加载

    /// <summary>
    /// 加载数据.
    /// </summary>
    public static void LoadData()
    {        
        Log.Debug("a********************");
        bothleveData = TableMgr.Instance.mPyramidLevelSerialize.mPyramidLevels;
        bothObject = TableMgr.Instance.mPyramidObjectSerialize.mPyramidObjects;
        GameData.Game_GameGUI_Pyramid = ResMgr.Instance.Load("GameGUI_Pyramid_atlas", typeof(UIAtlas)) as UIAtlas;
        // InitPavementSprite returns early once the map is filled, so repeated LoadData calls do
        // not rebuild it.
        InitPavementSprite();

        string[] bothTemp;
        for (int i = 0; i < bothleveData.Count; i++)
        {
            // The level string holds two numbers that become a min and max level range. For
            // example, "1,5" gives IntPostion(1,5), and GetLevelData tests it with IsInThis.
            // levelDate.Add throws if two rows share a stage.
            bothTemp = bothleveData[i].level.Split(',');
            levelDate.Add(bothleveData[i].stage, new IntPostion(int.Parse(bothTemp[0]), int.Parse(bothTemp[1])));
            LoadfixedData(bothleveData[i].stage, bothleveData[i].fixedDebris);
            LoadRandData(bothleveData[i].stage, bothleveData[i].randDebris);
        }
    }

    /// <summary>
    /// Gets the level data.
    /// </summary>
    /// <param name="Level">Level.</param>
    public static void GetLevelData(int Level)
    {
        // A new dictionary is assigned instead of calling Clear. In editor mode fixedDebrisPostion
        // may be the same object as bothFixedDebrisPostion[0], so clearing it would empty that
        // loaded table.
        fixedDebrisPostion = new Dictionary<int, List<IntPostion>>();
        randDebrisMount.Clear();
        int currentStage = 0;
        // The last matching range in enumeration order wins. For example, with {1:(1,5),
        // 2:(6,10)}, Level 7 selects stage 2. If no range matches, currentStage stays 0.
        foreach (KeyValuePair<int, IntPostion> pair in levelDate)
        {
            if (pair.Value.IsInThis(Level))
            {
                currentStage = pair.Key;
            }
        }
        if (bothFixedDebrisPostion.ContainsKey(currentStage))
        {
            // The stage's table is copied, so removals made while placing pieces leave the loaded
            // table intact.
            foreach (var pair in bothFixedDebrisPostion[currentStage])
            {
                fixedDebrisPostion.Add(pair.Key, new List<IntPostion>(pair.Value));
            }
        }
        RandomDataRandomItems(currentStage);
    }

    /// <summary>
    /// Randoms the data random items.
    /// </summary>
    /// <param name="currentStage">Current stage.</param>
    public static void RandomDataRandomItems(int currentStage)
    {
        if (bothRandDebrisMount.ContainsKey(currentStage))
        {
            Dictionary<int, IntPostion> bothTempData = bothRandDebrisMount[currentStage];
            foreach (var pair in bothTempData)
            {
                // Random.Range with int arguments excludes its maximum, so the +1 makes the stored
                // max inclusive: a range of 2:4 yields 2, 3 or 4.
                int mount = UnityEngine.Random.Range(pair.Value.x, pair.Value.y + 1);
                if (randDebrisMount.ContainsKey(pair.Key))
                {
                    randDebrisMount[pair.Key] = mount;
                }
                else
                {
                    randDebrisMount.Add(pair.Key, mount);
                }
                Log.Debug(TableMgr.Instance.GetPyramidObjectSerializeFormID(pair.Key).description + " 随机产生数量:" + mount);
            }
        }
    }

    /// <summary>
    /// Loadfixeds the data.
    /// </summary>
    /// <param name="stageId">Stage identifier.</param>
    /// <param name="data">Data.</param>
    public static void LoadfixedData(int stageId, string data)
    {
        // The format is ';'-separated entries of "objectKey,x:y". For example,
        // "1001,0:3;2001,4:5;2001,6:1" becomes {1001:[(0,3)], 2001:[(4,5),(6,1)]}, so repeated
        // keys collect into one list. An entry without ',' or ':' makes the indexing or int.Parse
        // throw.
        Log.Debug(data);
        // A null string fails the first comparison without throwing and is caught by the second.
        if (data == string.Empty || data == null)
        {
            Log.Debug("Null" + data);
            return;
        }
        string[] _temp = data.Split(';');
        if (!bothFixedDebrisPostion.ContainsKey(stageId))
        {
            bothFixedDebrisPostion.Add(stageId, new Dictionary<int, List<IntPostion>>());
        }
        Log.Debug("固定数据：" + data);
        Dictionary<int, List<IntPostion>> bothPos = new Dictionary<int, List<IntPostion>>();
        for (int i = 0; i < _temp.Length; i++)
        {
            string[] bothTempOne = _temp[i].Split(',');
            int objectKey = int.Parse(bothTempOne[0]);
            string[] bothTempTwo = bothTempOne[1].Split(':');
            if (!bothPos.ContainsKey(objectKey))
            {
                bothPos.Add(objectKey, new List<IntPostion>());
            }
            IntPostion onlyPosition = new IntPostion(int.Parse(bothTempTwo[0]), int.Parse(bothTempTwo[1]));
            bothPos[objectKey].Add(onlyPosition);
        }
        // The stage entry is replaced as a whole, so loading the same stage again keeps only the
        // latest string.
        bothFixedDebrisPostion[stageId] = bothPos;
    }
    
    /// <summary>
    /// Loads the rand data.
    /// </summary>
    /// <param name="stageId">Stage identifier.</param>
    /// <param name="data">Data.</param>
    public static void LoadRandData(int stageId, string data)
    {
        // Same entry layout as the fixed data, but the pair after ',' is a min:max count range.
        // For example, "3001,2:4" means two to four pieces. A key repeated in one string makes Add
        // throw.
        if (data == string.Empty || data == null)
        {
            Log.Debug("Null" + data);
            return;
        }
        Log.Debug("随机数据：" + data);

        if (!bothRandDebrisMount.ContainsKey(stageId))
        {
            bothRandDebrisMount.Add(stageId, new Dictionary<int, IntPostion>());
        }
        string[] bothTempOne = data.Split(';');
        Dictionary<int, IntPostion> bothPos = new Dictionary<int, IntPostion>();
        for (int i = 0; i < bothTempOne.Length; i++)
        {
            string[] bothTempTwo = bothTempOne[i].Split(',');
            int objectKey = int.Parse(bothTempTwo[0]);
            string[] bothTempTree = bothTempTwo[1].Split(':');
            IntPostion onlyPosition = new IntPostion(int.Parse(bothTempTree[0]), int.Parse(bothTempTree[1]));
            bothPos.Add(objectKey, onlyPosition);
        }
        bothRandDebrisMount[stageId] = bothPos;
    }
    #endregion
    #region 数据算法

    /// <summary>
    /// Determines whether is can put in the specified pos objectId bothBlock.
    /// </summary>
    /// <returns>The can put in.</returns>
    /// <param name="pos">Position.</param>
    /// <param name="objectId">Object identifier.</param>
    /// <param name="bothBlock">Both block.</param>
    public static List<IntPostion> isCanPutIn(IntPostion pos, int objectId, Dictionary<int, BasicBlock> bothBlock)
    {
        // The object's shape is a ';'-separated list of "dx,dy" offsets from pos. For example, pos
        // (2,3) with shape "0,0;1,0" covers (2,3) and (3,3). The method returns every covered
        // cell. It returns an empty list as soon as one cell lies outside hAndW or fails
        // FillObjectType. Entries that do not have exactly two parts, such as the empty entry
        // after a trailing ';', are logged and skipped. A shape with no valid entries also yields
        // an empty list, which callers treat as not placeable.
        List<IntPostion> bothP = new List<IntPostion>();
        PyramidObject EditorObject = TableMgr.Instance.GetPyramidObjectSerializeFormID(objectId);
        string Paths = EditorObject.shape;
        string[] bothTemp = Paths.Split(';');
        for (int i = 0; i < bothTemp.Length; i++)
        {

            string[] tempPathOne = bothTemp[i].Split(',');
            if (tempPathOne.Length == 2)
            {
                int x = int.Parse(tempPathOne[0]);
                int y = int.Parse(tempPathOne[1]);
                if ((pos.x + x) < 0 || (pos.y + y) < 0 || (pos.x + x) >= (int)GameTerrain.instance.hAndW.x || (pos.y + y) >= (int)GameTerrain.instance.hAndW.y)
                {
                    bothP.Clear();
                    return bothP;
                }
                int key = GameTerrain.GetKeyValue((pos.x + x), (pos.y + y));

                if (FillObjectType(bothBlock[key], objectId))
                {
                    bothP.Add(new IntPostion(pos.x + x, pos.y + y));
                }
                else
                {
                    bothP.Clear();
                    return bothP;
                }

            }
            else
            {
                Log.Debug("物体路径填写错误" + Paths);
            }
        }
        return bothP;
    }

    /// <summary>
    /// Determines whether this instance is full object type the specified oneblock objectId.
    /// </summary>
    /// <returns><c>true</c> if this instance is full object type the specified oneblock objectId; otherwise, <c>false</c>.</returns>
    /// <param name="oneblock">Oneblock.</param>
    /// <param name="objectId">Object identifier.</param>
    public static bool FillObjectType(BasicBlock oneblock, int objectId)
    {
        // Objects of table type 1 fit only Normol cells; every other type also accepts Path cells.
        PyramidObject EditorObject = TableMgr.Instance.GetPyramidObjectSerializeFormID(objectId);
        if (EditorObject.type == 1)
        {
            if (oneblock.Type == BlockType.Normol)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        if (oneblock.Type == BlockType.Normol || oneblock.Type == BlockType.Path)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Puts the in block.
    /// </summary>
    /// <returns><c>true</c>, if in block was putted, <c>false</c> otherwise.</returns>
    /// <param name="pos">Position.</param>
    /// <param name="id">Identifier.</param>
    /// <param name="bothBlock">Both block.</param>
    public static bool PutInBlock(IntPostion pos, int id, Dictionary<int, BasicBlock> bothBlock)
    {
        // Placement is checked again here even when the caller has just checked it, so PutInBlock
        // never writes a partial shape.
        List<IntPostion> bothP = isCanPutIn(pos, id, bothBlock);
        if (bothP.Count == 0)
        {
            return false;
        }
        PyramidObject EditorObject = TableMgr.Instance.GetPyramidObjectSerializeFormID(id);
        for (int i = 0; i < bothP.Count; i++)
        {
            int centrlKey = GameTerrain.GetKeyValue(pos.x, pos.y);
            int key = GameTerrain.GetKeyValue(bothP[i].x, bothP[i].y);
            if (bothBlock.ContainsKey(key))
            {
                bothBlock[key].PyramidObjectID = EditorObject.iD;
                // The block type comes from the thousands digit of the object id. For example,
                // 2005 / 1000 = 2 gives BalckObstacle, 3xxx gives Normol, and 1001 / 1000 = 1
                // falls through to Filling.
                if(EditorObject.iD / 1000 == 2)
                {
                    bothBlock[key].Type = BlockType.BalckObstacle;
                }
                else if(EditorObject.iD / 1000 == 3)
                {
                    bothBlock[key].Type = BlockType.Normol;
                }
                else
                {
                    bothBlock[key].Type = BlockType.Filling;
                }
                
                // Only the cell at pos itself, offset (0,0), is marked central. A shape without
                // that offset has no central cell and gets no BasicBlockData.
                if (key == centrlKey)
                {
                    bothBlock[key].IsPyramidObjectCentral = true;
                    // Existing SelfData is kept unchanged; new data starts with Life 3 and copies
                    // the type assigned just above.
                    if (bothBlock[key].SelfData == null)
                    {
                        bothBlock[key].SelfData = new BasicBlockData();
                        bothBlock[key].SelfData.pyramidObjectID = bothBlock[key].PyramidObjectID;
                        bothBlock[key].SelfData.Life = 3;
                        bothBlock[key].SelfData.postion = new IntPostion(bothBlock[key].Postion_X, bothBlock[key].Postion_Y); ;
                        bothBlock[key].SelfData.type = bothBlock[key].Type;
                    }
                }
                else
                {
                    bothBlock[key].IsPyramidObjectCentral = false;
                }
                // Every cell of one placement shares the same OnlyID, and the counter advances
                // once per successful placement, not per cell.
                bothBlock[key].OnlyID = onlyIDAccumulated;
            }
        }
        onlyIDAccumulated++;
        return true;
    }

    /// <summary>
    /// Gets the fix object in table.
    /// 从固定的位置表中 根据渔场随机出物品位置
    /// </summary>
    /// <returns>The fix object in table.</returns>
    public static IntPostion GetFixObjectInTable()
    {
        // Takes the first key, in enumeration order, that still has positions, removes one
        // position at random and tags it with that key. The returned object is the instance that
        // was held in the list. A key whose list becomes empty is removed after the loop, because
        // removing it during enumeration would throw InvalidOperationException. This shrinking is
        // what ends StartInitGameTerrain's while loop. If nothing is found, the result is an
        // IntPostion of (-1,-1) with ObjectKey -1.
        int stageID = -10;
        IntPostion onlyPositionStage = new IntPostion();
        foreach (var pair in fixedDebrisPostion)
        {
            List<IntPostion> bothData = pair.Value;
            if (bothData.Count >= 1)
            {
                int id = UnityEngine.Random.Range(0, bothData.Count);
                onlyPositionStage = bothData[id];
                bothData.RemoveAt(id);
                if (bothData.Count == 0)
                {
                    stageID = pair.Key;
                }
                onlyPositionStage.ObjectKey = pair.Key;
                break;
            }
        }
        if (stageID != -10)
        {
            fixedDebrisPostion.Remove(stageID);
        }
        return onlyPositionStage;
    }
    
    /// <summary>
    /// Determines whether this instance is exist rand object in table the specified type.
    /// </summary>
    /// <returns><c>true</c> if this instance is exist rand object in table the specified type; otherwise, <c>false</c>.</returns>
    /// <param name="type">Type.</param>
    public static bool IsExistRandObjectInTable(PyrObjectEnum type)
    {
        // Returns true only when the key exists and its remaining count is above zero.
        if (randDebrisMount.ContainsKey((int)type))
        {
            if (randDebrisMount[(int)type] > 0)
            {
                return true;
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// Gets the random block.
    /// </summary>
    /// <returns>The random block.</returns>
    /// <param name="coverageType">Coverage type.</param>
    public static int GetRandomBlock(int coverageType)
    {
        int result = 0;
        result = GetRandObjectInTable(coverageType);
        return result;
    }

    /// <summary>
    /// Gets the rand object in table.
    /// </summary>
    /// <returns>The rand object in table.</returns>
    /// <param name="type">Type.</param>
    public static int GetRandObjectInTable(int type)
    {
        // Tries priorities from 5 down to 1 and returns the first non-zero id, or -1 when none
        // matches. A successful lookup uses up one unit of that object's count. For example, with
        // {3001:1} at priority 2, priorities 5 to 3 return 0, priority 2 returns 3001 and leaves
        // its count at 0, and the next call returns -1.
        int id = 0;
        id = GetPriorityRandomObjects(5, type);
        if (id == 0)
        {
            id = GetPriorityRandomObjects(4, type);
        }
        else
        {
            return id;
        }
        if (id == 0)
        {
            id = GetPriorityRandomObjects(3, type);
        }
        else
        {
            return id;
        }
        if (id == 0)
        {
            id = GetPriorityRandomObjects(2, type);
        }
        else
        {
            return id;
        }
        if (id == 0)
        {
            id = GetPriorityRandomObjects(1, type);
        }
        else
        {
            return id;
        }
        if (id == 0)
        {
            return -1;
        }
        return id;
    }

    /// <summary>
    /// Gets the priority random objects.
    /// </summary>
    /// <returns>The priority random objects.</returns>
    /// <param name="priority">Priority.</param>
    public static int GetPriorityRandomObjects(int priority, int type)
    {
        // Among objects with a count of at least 1 and matching priority and type, the last one in
        // enumeration order is chosen, not a random one. With no match, id stays 0, and nothing is
        // decremented unless 0 is itself a key.
        int id = 0;
        foreach (var pair in randDebrisMount)
        {
            if (pair.Value >= 1)
            {
                PyramidObject EditorObject = TableMgr.Instance.GetPyramidObjectSerializeFormID(pair.Key);
                if (EditorObject.priority == priority && EditorObject.type == type)
                {
                    id = pair.Key;
                }
            }   
        }
        if (randDebrisMount.ContainsKey(id))
        {
            randDebrisMount[id] = randDebrisMount[id] - 1;
        }
        return id;
    }

    /// <summary>
    /// Starts the init game terrain.
    /// </summary>
    public static void StartInitGameTerrain()
    {
        // The editor path re-parses the strings kept from EditorLoadData, which refills stage 0 on
        // every restart. fixedDebrisPostion then becomes that same table, so placement empties it.
        // Outside the editor, level 1 is always used.
        if (GameTerrain.instance.action_Type == MiningOperatingType.Editor)
        {
            LoadfixedData(0, fix_block);
            LoadRandData(0, rand_block);
            if (bothFixedDebrisPostion.ContainsKey(0))
            {
                fixedDebrisPostion = bothFixedDebrisPostion[0];
            }
            RandomDataRandomItems(0);
        }
        else
        {
            GetLevelData(1);
        }
        Dictionary<int, BasicBlock> bothBlock = GameTerrain.instance.bothBlock;
        IntPostion bothStagePos = new IntPostion();
        IntPostion endPos = new IntPostion();
        // The loop ends only when every fixed key has been removed by GetFixObjectInTable. If 1001
        // or 1002 are missing, their positions stay (-1,-1).
        while (fixedDebrisPostion.Count != 0)
        {
            IntPostion pos = GetFixObjectInTable();
            if (pos.ObjectKey == 1001)
            {
                bothStagePos = pos;
            }
            else if (pos.ObjectKey == 1002)
            {
                endPos = pos;
            }
            List<IntPostion> putPos = isCanPutIn(pos, pos.ObjectKey, bothBlock);

            // A piece that does not fit is dropped without another attempt, but its position has
            // already been consumed.
            if (putPos.Count > 0)
            {
                PutInBlock(pos, pos.ObjectKey, bothBlock);
            }
        }
        // Fixed pieces are placed before these calls, so start, end and random distribution see
        // the cells they occupy.
        GameTerrain.instance.GenerateStartingEnd(bothStagePos, endPos, 1);
        GameTerrain.instance.FindOneObjectInBlockList();
        GameTerrain.instance.DistributionRandomBlocks();
        // Each restart calls StartInitGameTerrain again from here, so the recursion depth is
        // bounded by Max_Rand_Mount.
        IsFailRand();
    }

    /// <summary>
    /// Determines whether this instance is fail rand.
    /// 如果监测到随机失败 重新开始初始化地图
    /// </summary>
    public static void IsFailRand()
    {
        if (isFailRandTerrain)
        {
            isFailRandTerrain = false;
            RandMount++;
            // On reaching the limit, generation stops and the terrain from the last attempt stays
            // as it is.
            if (RandMount == Max_Rand_Mount)
            {
                Log.Debug("地图随机已达最大值 未生成完成");
                return;
            }
            StartInitGameTerrain();
        }
        else
        {
            Log.Debug("地图生成完成耗费：" + RandMount);
        }
    }

    /// <summary>
    /// Editors the load data.
    /// 编辑器加载数据 清空之前数据 置空其他数据 
    /// </summary>
    /// <param name="fix">Fix.</param>
    /// <param name="rand">Rand.</param>
    public static void EditorLoadData(string fix,string rand)
    {
        // Clearing fixedDebrisPostion may also empty bothFixedDebrisPostion[0] when the two are
        // the same object; the reload below replaces it. randDebrisMount is not cleared here, and
        // RandomDataRandomItems overwrites only the keys that stage 0 lists.
        fixedDebrisPostion.Clear();
        bothRandDebrisMount.Clear();
        fix_block = fix;
        rand_block = rand;
        LoadfixedData(0, fix_block);
        LoadRandData(0, rand_block);
        if (bothFixedDebrisPostion.ContainsKey(0))
        {
            fixedDebrisPostion = bothFixedDebrisPostion[0];
        }
        RandomDataRandomItems(0);
    }

    /// <summary>
    /// These strings are kept so that StartInitGameTerrain can re-parse the editor data on each
    /// restart.
    /// </summary>
    static string fix_block;
    static string rand_block;

    /// <summary>
    /// Initializes the pavement sprite.
    /// </summary>
    public static void InitPavementSprite()
    {
        
        // Besides preventing rebuilds, the early return stops Add from throwing on keys that
        // already exist.
        if (bothPavementSprite.Count != 0)
        {
            return;
        }
        // Each group's sprite list is shared by reference among its keys, which differ only in
        // rotationAngle. The 15 keys are every nonzero four-digit number made of 0s and 1s.
        List<Sprite> bothTemp = new List<Sprite>();
        bothTemp.Add(ComUtil.GetPyramidSprite("grass-2_1_1"));
        bothTemp.Add(ComUtil.GetPyramidSprite("grass-1_1_1"));
        bothTemp.Add(ComUtil.GetPyramidSprite("grass-2_1_2"));
        bothTemp.Add(ComUtil.GetPyramidSprite("grass-1_1_2"));
        bothPavementSprite.Add(1000, new PavementInformation(270, bothTemp));
        bothPavementSprite.Add(100, new PavementInformation(90, bothTemp));
        bothPavementSprite.Add(10, new PavementInformation(180, bothTemp));
        bothPavementSprite.Add(1, new PavementInformation(0, bothTemp));

        bothTemp = new List<Sprite>();
        bothTemp.Add(ComUtil.GetPyramidSprite("grass-2_2_3"));
        bothTemp.Add(ComUtil.GetPyramidSprite("grass-1_2_3"));
        bothPavementSprite.Add(1100, new PavementInformation(90, bothTemp));
        bothPavementSprite.Add(11, new PavementInformation(0, bothTemp));

        bothTemp = new List<Sprite>();
        bothTemp.Add(ComUtil.GetPyramidSprite("grass-2_2_1"));
        bothTemp.Add(ComUtil.GetPyramidSprite("grass-1_2_1"));
        bothTemp.Add(ComUtil.GetPyramidSprite("grass-2_2_2"));
        bothTemp.Add(ComUtil.GetPyramidSprite("grass-1_2_2"));
        bothPavementSprite.Add(1010, new PavementInformation(270, bothTemp));
        bothPavementSprite.Add(1001, new PavementInformation(0, bothTemp));
        bothPavementSprite.Add(110, new PavementInformation(180, bothTemp));
        bothPavementSprite.Add(101, new PavementInformation(90, bothTemp));

        bothTemp = new List<Sprite>();
        bothTemp.Add(ComUtil.GetPyramidSprite("grass-2_3_1"));
        bothTemp.Add(ComUtil.GetPyramidSprite("grass-1_3_1"));
        bothTemp.Add(ComUtil.GetPyramidSprite("grass-2_3_2"));
        bothTemp.Add(ComUtil.GetPyramidSprite("grass-1_3_2"));
        bothPavementSprite.Add(1110, new PavementInformation(270, bothTemp));
        bothPavementSprite.Add(1101, new PavementInformation(90, bothTemp));
        bothPavementSprite.Add(1011, new PavementInformation(0, bothTemp));
        bothPavementSprite.Add(111, new PavementInformation(180, bothTemp));

        bothTemp = new List<Sprite>();
        bothTemp.Add(ComUtil.GetPyramidSprite("grass-2_4_2"));
        bothTemp.Add(ComUtil.GetPyramidSprite("grass-1_4_2"));
        bothTemp.Add(ComUtil.GetPyramidSprite("grass-2_4_1"));
        bothTemp.Add(ComUtil.GetPyramidSprite("grass-1_4_1"));
        bothPavementSprite.Add(1111, new PavementInformation(270, bothTemp));

    }
    #endregion

    
    /// <summary>
    /// Clears the cache data.
    /// </summary>
    public static void ClearCacheData()
    {
        // Only the cached block lists and the OnlyID counter are reset; the debris tables, level
        // ranges and RandMount are left as they are.
        selfTerrainData.Clear();
        selfObstacleData.Clear();
        selfSpecialData.Clear();
        onlyIDAccumulated = 1;
    }
    

}
