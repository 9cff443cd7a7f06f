using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using System;

public class GameTerrain : MonoBehaviour
{
	/// <summary>
	/// Set in Awake to the component that last ran Awake. DistributionRandomBlocks calls back
	/// through it.
	/// </summary>
	public static GameTerrain instance;
	/// <summary>
	/// 如果寻路没成功会显示提示（秒）
	/// </summary>
	public const float NOPATHTIMESHOW = 1f;

	/// <summary>
	/// 用于寻路的唯一值
	/// </summary>
	private static int BASCEVALUE = 1000;
	/// <summary>
	/// 插值点的范围随机
	/// </summary>
	public const int TERRAINERANG = 2;
	/// <summary>
	/// 交叉插值的偏移随机范围
	/// </summary>
	private const int CROSSRANGE = 2;
	/// <summary>
	/// 全面插值偏移值（寻路）
	/// </summary>
	private const int QUADRATEANGE = 2;
	/// <summary>
	/// 寻路最点点的路径数据
	/// </summary>
	public static List<Vector2> bothPathPoint = new List<Vector2>();

	/// <summary>
	/// Maps a two-element list [search start, search end] to the lossMount count that the trial
	/// search reached. List keys compare by reference, so each new list adds a new entry even when
	/// the same pair of cells comes up again.
	/// </summary>
	public static Dictionary<List<IntPostion>, int> pathLoss = new Dictionary<List<IntPostion>, int>();

	/// <summary>
	/// Set true by any of the three searches when it reaches its end block.
	/// FindBestSolutionConnectTheNearestPath resets it before each trial, so an earlier success is
	/// not counted again.
	/// </summary>
	public static bool lossIsSuccess = false;

	/// <summary>
	/// Limit on failed random placement attempts in FindAPlacePutObjects. Once it is passed, the
	/// whole terrain is flagged as failed.
	/// </summary>
	private const int MAXIMUM_LOOP_LIMIT = 200;

	/// <summary>
	/// W and H are the play area's size: cell size times cell count. InitPyramidGame sets them and
	/// applies them to this RectTransform.
	/// </summary>
	public static float H;
	public static float W;
	public static float MIN_H;
	public static float MIN_W;

	public static List<IntPostion> lossPoint = new List<IntPostion>();
	/// <summary>
	/// Each search adds one per loop iteration, so after a search it holds the number of blocks
	/// expanded. Only FindBestSolutionConnectTheNearestPath resets it, and it uses the value as the
	/// cost of reaching a path cell.
	/// </summary>
	public static int lossMount = 0;

	/// <summary>
	/// x is the column count (the range of Postion_X) and y the row count (the range of Postion_Y)
	/// of the play grid. The background grid is two cells larger in each direction.
	/// </summary>
	public Vector2 hAndW = new Vector2();
	/// <summary>
	/// Size of one cell, multiplied by hAndW to size the play area.
	/// </summary>
	public Vector2 blockHAndW = new Vector2();

	public int fixedBlockMount;

	public int knifeMount = 0;

	public int treasureChest = 0;

	/// <summary>
	/// 当前操作类型
	/// </summary>
	public MiningOperatingType action_Type;

	/// <summary>
	/// The cell last hovered in SkillUse mode. Event_LiftOperation attacks around it.
	/// </summary>
	public IntPostion skillStartingPoint;

	/// <summary>
	/// Play-grid cells keyed by GetKeyValue(x, y). Entries are added in InitPyramidGame and never
	/// removed, so later calls only reset the existing blocks.
	/// </summary>
	public Dictionary<int, BasicBlock> bothBlock = new Dictionary<int, BasicBlock>();

	/// <summary>
	/// Background tiles for a grid of hAndW.x + 2 by hAndW.y + 2, using the same key scheme.
	/// </summary>
	public Dictionary<int, TerrainBlock> bothTerrainBlock = new Dictionary<int, TerrainBlock>();

	/// <summary>
	/// Cells of the generated route, in order. GeneratePath appends to it and MarkNodeCoordinates
	/// numbers it. It is cleared by InitPyramidGame, StartInitGameTerrainButtonClick and the
	/// failure resets in DistributionRandomBlocks.
	/// </summary>
	List<BasicBlock> pathTagert = new List<BasicBlock>();

	public Transform backGroundTerrain;

	public PyrNpc npc;

	/// <summary>
	/// The NPC's route, written by NpcGeneratePath and emptied after each move or hint.
	/// </summary>
	private List<BasicBlock> NpcpathTagert = new List<BasicBlock>();

	/// <summary>
	/// Packs a cell into one int as X * 1000 + Y; for example (3, 7) gives 3007. Keys stay distinct
	/// only while Y stays within 0..999.
	/// </summary>
	public static int GetKeyValue(int X, int Y)
	{
		int key = X * BASCEVALUE + Y;
		return key;
	}

	public void Awake()
	{

		instance = this;
		// Each handler is removed before it is added, so this component's handler is attached to
		// each static event exactly once, even if Awake runs again.
		MiningGameUICtrl.Event_GameStateChangeToKill -= Event_GameStateChangeToKill;
		MiningGameUICtrl.Event_GameStateChangeToKill += Event_GameStateChangeToKill;
		MiningGameUICtrl.Event_LiftOperation -= Event_LiftOperation;
		MiningGameUICtrl.Event_LiftOperation += Event_LiftOperation;
		// Builds the level two seconds after Awake by name, so the string must match the
		// StartBuilt method.
		Invoke("StartBuilt", 2);
	}

	[ContextMenu("StartBuilt")]
	public void StartBuilt()
	{
		// Runs first so that every block exists before cached or generated data is written into
		// it. Editor mode does nothing more.
		InitPyramidGame();
		switch (action_Type)
		{
			case MiningOperatingType.Editor:
				break;
			case MiningOperatingType.Normol:

				// With a cache, GetJsonCaches fills PyramidDefinitionModel, and then terrain,
				// special objects, obstacles and the NPC are restored from it. Without a cache, a
				// level is generated and then saved.
				if (PyramidJsonCache.IsExitCache()) //当地缓存中存在数据
				{
					PyramidJsonCache.GetJsonCaches();

					#region 从缓存中解析地形数据
					InitTerrainFromCache();

					#endregion

					#region 从缓存中解析特殊物品的地形数据
					InitSpecialFastFromCache();

					#endregion

					#region 填充障碍物地形到模型
					InitObstacleFromCache();

					#endregion

					#region 填充Npc初识位置
					InitNpcPostionFromCache();
					#endregion
				}
				else
				{
					#region 铺设地形
					// Order matters. Special objects must be in place before FillInObstacleBlocks,
					// which skips cells that are BalckObstacle or hold 1001/1002. InitNpcPostion
					// then looks for the 1001 cell.
					InitTerrainPavement();
					#endregion

					#region 按照配置文件随机产生地形
					PyramidDefinitionModel.StartInitGameTerrain();
					#endregion

					#region 填充特殊物品地形到模型
					FillSpecialBlocksToModel();
					#endregion

					#region 填充障碍物地形到模型
					FillInObstacleBlocks();
					#endregion

					#region 填充Npc初识位置
					InitNpcPostion();
					#endregion

					#region 将数据都加载进去
					// Saves the generated NPC, terrain, obstacle and special data as the cache
					// that the next StartBuilt will find.
					PyramidJsonCache.MergerJson(PyramidDefinitionModel.selfNpc, PyramidDefinitionModel.selfTerrainData, PyramidDefinitionModel.selfObstacleData, PyramidDefinitionModel.selfSpecialData);
					#endregion
				}

				break;
		}
	}

	/// <summary>
	/// 初始化新的游戏
	/// </summary>
	public void InitNewLevelGameStart()
	{
		#region 初始化游戏
		// Same sequence as StartBuilt's no-cache branch, but the cache is not checked, so a fresh
		// level is always produced and the saved one is overwritten.
		InitPyramidGame();
		#endregion

		#region 铺设地形
		InitTerrainPavement();
		#endregion

		#region 按照配置文件随机产生地形
		PyramidDefinitionModel.StartInitGameTerrain();
		#endregion

		#region 填充特殊物品地形到模型
		FillSpecialBlocksToModel();
		#endregion

		#region 填充障碍物地形到模型
		FillInObstacleBlocks();
		#endregion

		#region 填充Npc初识位置
		InitNpcPostion();
		#endregion

		#region 将数据都加载进去
		PyramidJsonCache.MergerJson(PyramidDefinitionModel.selfNpc, PyramidDefinitionModel.selfTerrainData, PyramidDefinitionModel.selfObstacleData, PyramidDefinitionModel.selfSpecialData);
		#endregion
	}

	/// <summary>
	/// 初始化游戏
	/// </summary>
	public void InitPyramidGame()
	{
		// Clears the model's generated data, then the route state, and resets every existing block
		// before the grids are sized and filled.
		PyramidDefinitionModel.ClearCacheData();

		bothPathPoint.Clear();
		pathLoss.Clear();
		pathTagert.Clear();
		InitBlock();

		float random = UnityEngine.Random.Range(0.3F, 0.5F);

		// Example: blockHAndW (100, 100) and hAndW (10, 6) give W 1000 and H 600.
		W = blockHAndW.x * hAndW.x;
		H = blockHAndW.y * hAndW.y;
		MIN_H = blockHAndW.x;
		MIN_W = blockHAndW.x;


		GetComponent<RectTransform>().sizeDelta = new Vector2(W , H);
		backGroundTerrain.GetComponent<RectTransform>().sizeDelta = new Vector2(1045 , 660);

		#region 初始化基础地形格子
		// Tiles are created only for missing keys, so repeated calls reuse them. The loop runs two
		// past hAndW, making the background one cell wider than the play grid on each side.
		for (int i = 0; i < hAndW.x + 2; i++)
		{
			for (int j = 0; j < hAndW.y + 2; j++)
			{
				int key = GetKeyValue(i, j);
				if (!bothTerrainBlock.ContainsKey(key))
				{
					bothTerrainBlock[key] = Instantiate(Resources.Load<TerrainBlock>("UI/MiningGameUI/PyramidPavement/PavementBlock"));
					bothTerrainBlock[key].transform.SetParent(backGroundTerrain.Find("Tagert"));
				}
			}
		}
		#endregion

		#region 初始游戏中物体的地形格子
		for (int i = 0; i < hAndW.x; i++)
		{
			for (int j = 0; j < hAndW.y; j++)
			{
				int key = GetKeyValue(i, j);
				// An existing block is reactivated (DelBuilt may have hidden it), its obstacle and
				// placed object are destroyed, and its coordinates and type are reset. Handlers
				// are removed and re-added so each event fires once per block however often this
				// runs.
				if (bothBlock.ContainsKey(i * BASCEVALUE + j))
				{
					bothBlock[key].gameObject.SetActive(true);
					if (bothBlock[key].SelfObstacleBlock != null)
					{
						Destroy(bothBlock[key].SelfObstacleBlock.gameObject);
					}
					if (bothBlock[key].pyr_GameObject != null)
					{
						Destroy(bothBlock[key].pyr_GameObject);
						bothBlock[key].SelfData = null;
					}

					bothBlock[key].Postion_X = i;
					bothBlock[key].Postion_Y = j;
					bothBlock[key].Type = BlockType.Normol;

					bothBlock[key].Event_BoxDown -= Event_BoxDown;
					bothBlock[key].Event_BoxDown += Event_BoxDown;
					bothBlock[key].Event_OnEnter -= Event_BoxEnter;
					bothBlock[key].Event_OnEnter += Event_BoxEnter;
					bothBlock[key].Event_OnExit -= Event_OnExit;
					bothBlock[key].Event_OnExit += Event_OnExit;
					bothBlock[key].Event_BoxUp -= Event_BoxUp;
					bothBlock[key].Event_BoxUp += Event_BoxUp;
				}
				else
				{
					// A new instance has no handlers yet, so plain += is enough before it is
					// stored under its key.
					BasicBlock box = Instantiate(Resources.Load<BasicBlock>("UI/MiningGameUI/BasicBlockBox"));
					box.transform.SetParent(this.transform);
					box.Postion_X = i;
					box.Postion_Y = j;
					box.Type = BlockType.Normol;
					box.Event_BoxDown += Event_BoxDown;
					box.Event_OnEnter += Event_BoxEnter;
					box.Event_OnExit += Event_OnExit;
					box.Event_BoxUp += Event_BoxUp;

					bothBlock.Add(key, box);
				}
			}
		}
		#endregion
	}

	//初始化游戏设置
	public void StartInitGameTerrainButtonClick()
	{
		// Rebuilds only the object layout. Unlike InitNewLevelGameStart, it does not pave the
		// background, fill obstacles, place the NPC or save.
		InitPyramidGame();

		bothPathPoint.Clear();
		pathLoss.Clear();
		pathTagert.Clear();
		InitBlock();
		PyramidDefinitionModel.StartInitGameTerrain();
	}

	/// <summary>
	/// 清理所有
	/// </summary>
	public void ClearAll()
	{
		// Resets blocks and the editor's fixed data but leaves pathTagert and both grids in place.
		bothPathPoint.Clear();
		pathLoss.Clear();
		InitBlock();

		PyramidEditor.fixedData.Clear();
	}

	/// <summary>
	/// 方格位置按下
	/// </summary>
	/// <param name="Tip"></param>
	void Event_BoxDown(BasicBlock Tip)
	{
		// Clicks are handled only in Editor and Normol modes. In PlayerMoving or
		// PlayerMovingErrorTip a click does nothing, so it cannot start a second walk.
		switch (action_Type)
		{
			case MiningOperatingType.Editor:
				PyramidEditor.PlaceObjects(Tip, bothBlock);
				break;
			case MiningOperatingType.Normol:
				NpcStartMove(Tip);
				break;
		}
	}

	/// <summary>
	/// 方格悬停
	/// </summary>
	/// <param name="Tip"></param>
	void Event_BoxEnter(BasicBlock Tip)
	{
		switch (action_Type)
		{
			case MiningOperatingType.Editor:
				PyramidEditor.changeTerrainBlocks(Tip, bothBlock);
				break;
			case MiningOperatingType.SkillUse:
				// Remembers the hovered cell for Event_LiftOperation and redraws the attack marks
				// around it.
				skillStartingPoint = new IntPostion(Tip.Postion_X, Tip.Postion_Y);
				DetectAttacRange(Tip);
				break;
		}
	}
	/// <summary>
	/// 方格取消
	/// </summary>
	public void Event_OnExit()
	{
		switch (action_Type)
		{
			case MiningOperatingType.Normol:
				break;
			case MiningOperatingType.SkillUse:
				// Leaving a cell in skill mode clears the marks; the next enter redraws them.
				HideBothMakeTip();
				break;
		}
	}

	/// <summary>
	/// 进入攻击范围阶段
	/// </summary>
	/// <param name="skillType"></param>
	public void Event_GameStateChangeToKill(MiningGameType skillType)
	{
		// The skillType argument is not read. DetectAttacRange takes the current tool from
		// MiningGameUICtrl.instance.Type instead.
		action_Type = MiningOperatingType.SkillUse;
	}

	/// <summary>
	/// 提起操作
	/// </summary>
	/// <param name="skillType"></param>
	public void Event_LiftOperation(MiningGameType skillType)
	{
		// Attacks whatever is marked, then returns to Normol and clears the marks.
		// skillStartingPoint changes only on hover in SkillUse mode, so without a hover it keeps
		// its previous value.
		int key = GetKeyValue(skillStartingPoint.x, skillStartingPoint.y);
		if (bothBlock.ContainsKey(key))
		{
			StartDestroyingTheMark(bothBlock[key]);
		}
		action_Type = MiningOperatingType.Normol;
		HideBothMakeTip();
	}
	/// <summary>
	/// 方格抬起
	/// </summary>
	/// <param name="Tip"></param>
	void Event_BoxUp(BasicBlock Tip)
	{

	}

	/// <summary>
	/// 格子初始化
	/// </summary>
	void InitBlock()
	{
		// Calls InitSelf on every play block. Background tiles are untouched.
		foreach (var item in bothBlock)
		{
			item.Value.InitSelf();
		}
	}

	/// <summary>
	/// 删除物体
	/// </summary>
	public void DelBuilt()
	{
		// Only hides the children of this transform, which hold the play blocks. They stay in
		// bothBlock, and InitPyramidGame reactivates them.
		foreach (Transform t in gameObject.transform)
		{
			t.gameObject.SetActive(false);
		}
	}

	[ContextMenu("NewStartEnd")]
	#region  开始产生起始点和结束点
	/// <summary>
	/// 产生起始点和结束点
	/// </summary>
	public void GenerateStartingEnd(IntPostion start, IntPostion end, int complexity = 0)
	{
		Vector2 startPoint;
		// A start that is not IsEffectivePoint is replaced by a random free cell marked 1001, the
		// value that InitNpcPostion and GetNpcPotion look for.
		if (start.IsEffectivePoint())
		{
			startPoint = new Vector2(start.x, start.y);
		}
		else
		{
			startPoint = FindNoObstacles();
			IntPostion startpos = new IntPostion((int)startPoint.x, (int)startPoint.y);
			PyramidDefinitionModel.PutInBlock(startpos, 1001/*开始位置*/, bothBlock);
		}
		Vector2 endPoint;

		if (end.IsEffectivePoint())
		{
			endPoint = new Vector2(end.x, end.y);
		}
		else
		{
			// Rejects any end that shares a row or column with the start. With start (2,3): (2,5)
			// fails because the x difference is 0, (4,3) fails on y, and (4,5) is accepted and
			// marked 1002.
			bool isContinue = true;
			do
			{
				endPoint = FindNoObstacles();
                isContinue = (int)(endPoint.x - startPoint.x) == 0 || (int)(endPoint.y - startPoint.y) == 0 ;
			} while (isContinue);

			IntPostion endpos = new IntPostion((int)endPoint.x, (int)endPoint.y);
			PyramidDefinitionModel.PutInBlock(endpos, 1002/*结束位置*/, bothBlock);
		}

		// Connects start and end through one random waypoint.
		FindThePath(startPoint, endPoint, 1);
	}

	/// <summary>
	/// 寻找一个没有障碍的点
	/// </summary>
	/// <returns></returns>
	public Vector2 FindNoObstacles()
	{
		Vector2 target = new Vector2();
		bool isContinue = true;
		do
		{
			// The int overload of Range excludes its max, so x falls in 0..hAndW.x-1. Drawing
			// repeats with no attempt limit until a cell that is not BalckObstacle comes up.
			target = new Vector2(UnityEngine.Random.Range(0, (int)hAndW.x), UnityEngine.Random.Range(0, (int)hAndW.y));
			int key = GetKeyValue((int)target.x, (int)target.y);
			if (bothBlock[key].Type != BlockType.BalckObstacle)
			{
				isContinue = false;
			}
		} while (isContinue);
		return target;
	}

	/// <summary>
	/// 查找一个无障碍的物品坐标塞进去
	/// </summary>
	/// <param name="objectKey"></param>
	public void FindAPlacePutObjects(int objectKey)
	{
		IntPostion target = new IntPostion();
		int loop = 0;
		bool isContinue = true;
		do
		{
			// An empty list from isCanPutIn counts as one failure. A non-empty list places the
			// object at the candidate and ends the loop.
			target = new IntPostion(UnityEngine.Random.Range(0, (int)hAndW.x), UnityEngine.Random.Range(0, (int)hAndW.y));

			int key = GetKeyValue(target.x, target.y);

			List<IntPostion> substitute = PyramidDefinitionModel.isCanPutIn(target, objectKey, bothBlock);

			if (substitute.Count == 0)
			{
				loop++;
			}
			else
			{
				PyramidDefinitionModel.PutInBlock(target, objectKey, bothBlock);
				isContinue = false;
			}

			// The loop stops after 201 failures. The flag set below is what
			// DistributionRandomBlocks checks before resetting everything.
			if (loop > MAXIMUM_LOOP_LIMIT)
			{
				isContinue = false;
			}
		} while (isContinue);

		if (loop > MAXIMUM_LOOP_LIMIT)
		{
			//无法随机出地形
			PyramidDefinitionModel.isFailRandTerrain = true;
		}
	}

	#region 寻路
	/// <summary>
	/// 寻路设置
	/// </summary>
	/// <param name="startPoint"></param>
	/// <param name="endPoint"></param>
	/// <param name="FindLevel">难度，越大越难</param>
	public void FindThePath(Vector2 startPoint, Vector2 endPoint, int FindLevel)
	{
		Vector2[] path = new Vector2[FindLevel];
		bool isContinue = true;
		for (int i = 0; i < FindLevel; i++)
		{
			do
			{
				path[i] = FindNoObstacles();
				// A waypoint is accepted only when its x differs from both the start's and end's
				// x, and its y from both their y values.
				if (startPoint.x != path[i].x && startPoint.y != path[i].y && endPoint.x != path[i].x && endPoint.y != path[i].y)
				{
					Log.Debug("随机到起点与终点的插值点" + path[i]);
					isContinue = false;
				}
			} while (isContinue);
			int key = GetKeyValue((int)path[i].x, (int)path[i].y);

		}

		//表示寻路点
		List<Vector2> findPath = new List<Vector2>();
		// The route runs start, waypoints, end. Each consecutive pair is searched with recording
		// on, so pathTagert gets the segments end to end. Each segment leaves out its own start
		// cell but includes its end, and a segment with no route adds nothing.
		findPath.Add(startPoint);
		for (int i = 0; i < FindLevel; i++)
		{
			findPath.Add(path[i]);
		}
		findPath.Add(endPoint);

		//开始寻路
		for (int i = 0; i < findPath.Count - 1; i++)
		{
			int key = GetKeyValue((int)findPath[i].x, (int)findPath[i].y);
			int key2 = GetKeyValue((int)findPath[i + 1].x, (int)findPath[i + 1].y);
			FingdingPath(bothBlock[key], bothBlock[key2], false, true);
		}


		// Numbers the whole route after all segments are joined.
		MarkNodeCoordinates();
	}

	/// <summary>
	/// 将寻路点中间没障碍的最佳路径连起来
	/// </summary>
	public void FindBestSolutionConnectTheNearestPath(IntPostion startPoint)
	{
		// Trial searches with recording off. The cost of each route cell is the number of
		// iterations (lossMount) needed to reach it from startPoint, not the route length. Only
		// successful trials are stored.
		pathLoss.Clear();
		for (int i = 0; i < pathTagert.Count; i++)
		{
			int key = GetKeyValue(pathTagert[i].Postion_X, pathTagert[i].Postion_Y);
			int key1 = GetKeyValue(startPoint.x, startPoint.y);
			BasicBlock end = bothBlock[key];
			BasicBlock start = bothBlock[key1];
			lossMount = 0;
			lossIsSuccess = false;
			FingdingPath(start, end, false, false);
			List<IntPostion> tposxy = new List<IntPostion>();
			if (lossIsSuccess)
			{
				tposxy.Add(new IntPostion(start.Postion_X, start.Postion_Y));
				tposxy.Add(new IntPostion(end.Postion_X, end.Postion_Y));
				pathLoss.Add(tposxy, lossMount);
			}
		}
		if (pathLoss.Count > 0)
		{
			List<IntPostion> minPos = new List<IntPostion>();
			// The lowest count below 1000 wins; on ties, the first one met wins. The trials
			// overwrote the blocks' parent links, so the winning pair is searched again with
			// recording on before renumbering.
			lossMount = 1000;

			foreach (var item in pathLoss)
			{
				if (item.Value < lossMount)
				{
					lossMount = item.Value;
					minPos = item.Key;
				}
			}

			int key = GetKeyValue(minPos[1].x, minPos[1].y);
			int key1 = GetKeyValue(minPos[0].x, minPos[0].y);
			BasicBlock end = bothBlock[key];
			BasicBlock start = bothBlock[key1];
			FingdingPath(start, end, false, true);
			MarkNodeCoordinates();
		}
		else
		{
			Log.Error("无法找到一个可行走的路径");
		}
	}

	/// <summary>
	/// 标记路径点的序号
	/// </summary>
	public void MarkNodeCoordinates()
	{
		// Normol cells become Path, while other types keep their type but still get a number. The
		// number is the index in pathTagert, so a cell listed twice shows its later index.
		for (int i = 0; i < pathTagert.Count; i++)
		{
			if (pathTagert[i].Type == BlockType.Normol)
			{
				pathTagert[i].Type = BlockType.Path;
			}
			int key = GetKeyValue(pathTagert[i].Postion_X, pathTagert[i].Postion_Y);
			bothBlock[key].selfText.text = i.ToString();
		}
	}


	public void FindPath(Vector2 startPoint, Vector2 endPoint)
	{
		List<Vector2> findPath = new List<Vector2>();

		// The int Range(0, 2) yields 0 or 1, meaning horizontal first or ChoiceDer.VerticalFirst.
		ChoiceDer choiceIs = (ChoiceDer)UnityEngine.Random.Range(0, 2);

		int startX = (int)startPoint.x;
		int startY = (int)startPoint.y;
		int endX = (int)endPoint.x;
		int endY = (int)endPoint.y;

		bool turnSuccessful = false;
		#region 开始寻路
		// Horizontal first adds the cells strictly between startX and endX on row startY, then
		// column endX from startY to endY inclusive. Start (5,2) to end (2,4) adds
		// (4,2),(3,2),(2,2),(2,3),(2,4). Equal x adds nothing; equal y adds only the first leg.
		if ((int)choiceIs == 0)//水平
		{
			#region 行进水平
			if (startX > endX)//当坐标大于终末
			{
				for (int i = startX - 1; i > endX; i--)
				{
					bothPathPoint.Add(new Vector2(i, startY));
				}
				if (startY > endY)
				{
					for (int i = startY; i >= endY; i--)
					{
						bothPathPoint.Add(new Vector2(endX, i));
					}
				}
				else if (startY < endY)
				{
					for (int i = startY; i <= endY; i++)
					{
						bothPathPoint.Add(new Vector2(endX, i));
					}
				}
			}
			else if (startX < endX)// 当小于终末
			{
				for (int i = startX + 1; i < endX; i++)
				{
					bothPathPoint.Add(new Vector2(i, startY));
				}
				if (startY > endY)
				{
					for (int i = startY; i >= endY; i--)
					{
						bothPathPoint.Add(new Vector2(endX, i));
					}
				}
				else if (startY < endY)
				{
					for (int i = startY; i <= endY; i++)
					{
						bothPathPoint.Add(new Vector2(endX, i));
					}
				}
			}
			#endregion

		}
		else if (choiceIs == ChoiceDer.VerticalFirst)//垂直
		{
			#region 行进垂直
			// Mirror of the horizontal case: cells strictly between on column startY's line at
			// startX, then row endY from startX to endX inclusive.
			if (startY > endY)
			{
				for (int i = startY - 1; i > endY; i--)
				{
					bothPathPoint.Add(new Vector2(startX, i));
				}
				if (startX > endX)
				{
					for (int i = startX; i >= endX; i--)
					{
						bothPathPoint.Add(new Vector2(i, endY));
					}
				}
				else if (startX < endX)
				{
					for (int i = startX; i <= endX; i++)
					{
						bothPathPoint.Add(new Vector2(i, endY));
					}
				}
			}
			else if (startY < endY)
			{
				for (int i = startY + 1; i < endY; i++)
				{
					bothPathPoint.Add(new Vector2(startX, i));
				}
				if (startX > endX)
				{
					for (int i = startX; i >= endX; i--)
					{
						bothPathPoint.Add(new Vector2(i, endY));
					}
				}
				else if (startX < endX)
				{
					for (int i = startX; i <= endX; i++)
					{
						bothPathPoint.Add(new Vector2(i, endY));
					}
				}
			}
			#endregion
		}
		#endregion
	}


	/// <summary>
	/// A星寻路
	/// </summary>
	/// <param name="startBlock">起始方块</param>
	/// <param name="endBlock">目标方块</param>
	private void FingdingPath(BasicBlock startBlock, BasicBlock endBlock, bool isStart, bool isJoinPath = true)
	{
		#region a*算法
		//需要遍历的方块
		List<BasicBlock> openSet = new List<BasicBlock>();

		//已经遍厉过的方块
		HashSet<BasicBlock> closeSet = new HashSet<BasicBlock>();

		//找到开始的方块，放进去遍历数组
		openSet.Add(startBlock);

		//当到达结束则停止循环
		while (openSet.Count > 0)
		{
			// A* with the open set as a plain list, scanned in full on every iteration. Each
			// iteration also adds one to the shared lossMount.
			lossMount++;
			//临时损耗
			BasicBlock currentBlock = openSet[0];
			//循环至数组数量
			for (int i = 0; i < openSet.Count; i++)
			{
				// Picks the lowest fCost and breaks ties with the lower hCost. If both are equal,
				// the earlier entry in the list is kept.
				if (openSet[i].fCost < currentBlock.fCost || openSet[i].fCost == currentBlock.fCost && openSet[i].hCost < currentBlock.hCost)
				{
					currentBlock = openSet[i];
				}
			}
			//循环后得到的最小消耗数值从 遍历数组里移除 方块
			openSet.Remove(currentBlock);
			//把方块标记为已经访问过起来
			closeSet.Add(currentBlock);
			// The search succeeds when the end is taken from the open set, not when it is first
			// seen. If the open set runs dry, it returns without touching pathTagert or
			// lossIsSuccess.
			if (currentBlock == endBlock)
			{
				lossIsSuccess = true;
				if (isJoinPath)
				{
					//开始制造路径
					GeneratePath(startBlock, endBlock, isStart);
				}
				return;
			}

			//将邻居数量放进去
			foreach (BasicBlock neibour in GetNeibourHood(currentBlock))
			{
				// Only BalckObstacle cells block this search. Cells holding a SelfObstacleBlock
				// count as open here, unlike in the NPC searches.
				if (neibour.Type == BlockType.BalckObstacle || closeSet.Contains(neibour))
				{
					continue;
				}
				// gCost, hCost and parent are written onto the shared BasicBlock objects, so every
				// search leaves its values behind. GeneratePath reads the parent chain from the
				// most recent search.
				int selfConsumption = currentBlock.gCost + getDistanceBasicBlocks(currentBlock, neibour);
				if (selfConsumption < neibour.gCost || !openSet.Contains(neibour))
				{
					//为下一个方块设置 当前消耗
					neibour.gCost = selfConsumption;
					//为下一个方块设置 到目标点的消耗
					neibour.hCost = getDistanceBasicBlocks(neibour, endBlock);
					//下一个方块设置 父节点
					neibour.parent = currentBlock;
					if (!openSet.Contains(neibour))
					{
						openSet.Add(neibour);
					}
				}
			}
		
		}
		#endregion
	}


	/// <summary>
	/// 返回 两个方块的距离
	/// </summary>
	/// <param name="a"></param>
	/// <param name="b"></param>
	/// <returns></returns>
	int getDistanceBasicBlocks(BasicBlock a, BasicBlock b)
	{
		//消耗数值 方法：(绝对值函数)
		int distanceX = Mathf.Abs(a.Postion_X - b.Postion_X);
		// The cost is 14 per diagonal and 10 per straight step; for example dx 3, dy 1 gives 14*1
		// + 10*2 = 34. Since neighbours are only orthogonal, each step costs 10.
		int distanceY = Mathf.Abs(a.Postion_Y - b.Postion_Y);

		//当前点距离 比 目标点距离长  或者  目标点距离 比 当前点距离长 如下
		if (distanceX > distanceY)
		{
			//那么对角距离的公式如下
			return 14 * distanceY + 10 * (distanceX - distanceY);
		}
		return 14 * distanceX + 10 * (distanceY - distanceX);
	}

	/// <summary>
	/// 为寻路算法生成路径
	/// </summary>
	/// <param name="startNode"></param>
	/// <param name="endNode"></param>
	void GeneratePath(BasicBlock startNode, BasicBlock endNode, bool isStart)
	{
		List<BasicBlock> path = new List<BasicBlock>();
		BasicBlock currentNode = endNode;
		// Walks the parent links from the end back to the start. If parents run D→C→B→A, the
		// result is [B,C,D]; with isStart true, it is [C,D].
		while (currentNode != startNode)
		{
			path.Add(currentNode);
			currentNode = currentNode.parent;
		}
		path.Reverse();

		for (int i = 0; i < path.Count; i++)
		{
			if (isStart && i == 0) continue;
			pathTagert.Add(path[i]);
		}

	}

	/// <summary>
	/// 发现邻居
	/// </summary>
	/// <param name="block"></param>
	/// <returns></returns>
	public List<BasicBlock> GetNeibourHood(BasicBlock block)
	{
		// Of the 3x3 offsets, the centre and all four diagonals are skipped, leaving (-1,0),
		// (1,0), (0,-1) and (0,1).
		List<BasicBlock> neibours = new List<BasicBlock>();
		for (int x = -1; x <= 1; x++)
		{
			for (int y = -1; y <= 1; y++)
			{
				if (x == 0 && y == 0) continue;

				if (x == 1 && y == 1) continue;
				if (x == -1 && y == -1) continue;

				if (x == -1 && y == 1) continue;
				if (x == -1 && y == -1) continue;

				if (x == 1 && y == 1) continue;
				if (x == 1 && y == -1) continue;

				int tX = block.Postion_X + x;
				int tY = block.Postion_Y + y;
				// Cells outside the play grid are left out, so edge cells have fewer than four
				// neighbours.
				if (tX < (int)hAndW.x && tX >= 0 && tY < (int)hAndW.y && tY >= 0)
				{
					int neibourkey = GetKeyValue(tX, tY);
					neibours.Add(bothBlock[neibourkey]);
				}
			}
		}
		return neibours;
	}

	/// <summary>
	/// 找到一个尚未进行寻路产生玄幻的物品（宝物）
	/// </summary>
	public void FindOneObjectInBlockList()
	{
		foreach (var item in bothBlock)
		{
			// Each shard or treasure chest not yet joined is connected to the nearest route cell
			// and then flagged, so later calls skip it. Each connection extends pathTagert, so
			// later objects can join onto branches added for earlier ones.
			PyrObjectEnum pybj = (PyrObjectEnum)item.Value.PyramidObjectID;
			if (pybj == PyrObjectEnum.SHARD_5001 || pybj == PyrObjectEnum.SHARD_5002 || pybj == PyrObjectEnum.TREASURECHEST_4001)
			{
				if (!item.Value.IsChoicePath)
				{
					FindBestSolutionConnectTheNearestPath(new IntPostion(item.Value.Postion_X, item.Value.Postion_Y));
					item.Value.IsChoicePath = true;
				}
			}
		}
	}

	/// <summary>
	/// 随机产生地形
	/// </summary>
	public void DistributionRandomBlocks()
	{
		// Places items from GetRandomBlock(3) until it returns -1. If placement fails, all route
		// state and blocks are reset and the method returns; the failure flag is left set.
		int vlaueOut = 0;
		while (vlaueOut != -1)
		{
			vlaueOut = PyramidDefinitionModel.GetRandomBlock(3);
			if (vlaueOut != -1)
			{
				FindAPlacePutObjects(vlaueOut);
			}

			if (PyramidDefinitionModel.isFailRandTerrain)
			{
				bothPathPoint.Clear();
				pathLoss.Clear();
				pathTagert.Clear();
				InitBlock();
				return;
			}
		}
		// Objects from the first round are joined to the route before the GetRandomBlock(1) round,
		// so items placed in the second round are not connected.
		instance.FindOneObjectInBlockList();

		vlaueOut = 0;
		while (vlaueOut != -1)
		{
			vlaueOut = PyramidDefinitionModel.GetRandomBlock(1);
			if (vlaueOut != -1)
			{
				FindAPlacePutObjects(vlaueOut);
			}

			if (PyramidDefinitionModel.isFailRandTerrain)
			{
				bothPathPoint.Clear();
				pathLoss.Clear();
				pathTagert.Clear();
				InitBlock();
				return;
			}
		}
	}
	#endregion
	#endregion

	/// <summary>
	/// 铺设地形
	/// </summary>
	void InitTerrainPavement()
	{
		// The threshold is drawn once per paving. With 0.4, a cell gets type 2 when Range(0, 0.99)
		// exceeds it, which is about 60% of cells.
		float random = UnityEngine.Random.Range(0.3F, 0.5F);
		for (int i = 0; i < hAndW.x + 2; i++)
		{
			for (int j = 0; j < hAndW.y + 2; j++)
			{
				int key = GetKeyValue(i, j);

				bothTerrainBlock[key].BlockData = new TerrainBlockData();

				bothTerrainBlock[key].InitSelfData(new IntPostion(i, j), (BackgroundBlockType)(UnityEngine.Random.Range(0, 0.99F) > random ? 2 : 1));

			}
		}

		//设置初始贴图
		for (int i = 0; i < hAndW.x + 2; i++)
		{
			for (int j = 0; j < hAndW.y + 2; j++)
			{
				int key = GetKeyValue(i, j);

				// This second pass runs only after every cell has its type, because FindBGSprite
				// reads the neighbours' types. Each cell's data is also recorded for the cache.
				int picturecode = FindBGSprite(i, j, bothTerrainBlock[key].pavementDepth);
				bothTerrainBlock[key].changeModificationPavement(picturecode);

				PyramidDefinitionModel.selfTerrainData.Add(bothTerrainBlock[key].BlockData);
			}
		}
	}

	/// <summary>
	/// 找图片
	/// </summary>
	/// <param name="i"></param>
	/// <param name="j"></param>
	/// <param name="type"></param>
	/// <returns></returns>
	private int FindBGSprite(int i, int j, PavementDepthType type)
	{
		// A Grass cell returns 0. Otherwise each grass neighbour adds a digit: 1000 for i-1, 100
		// for i+1, 10 for j+1 and 1 for j-1. With grass at i-1 and j-1, the result is 1001.
		int Bkey = GetKeyValue(i, j);
		int result = 0;

		if (bothTerrainBlock[Bkey].BlockData.SelfType == BackgroundBlockType.Grass)
		{
			return result;
		}

		if (i - 1 >= 0)
		{
			Bkey = GetKeyValue(i - 1, j);
			if (bothTerrainBlock[Bkey].BlockData.SelfType == BackgroundBlockType.Grass)
			{
				result += 1000;
			}
		}

		// These bounds use hAndW+2, the size of the background grid.
		if (i + 1 < hAndW.x + 2)
		{
			Bkey = GetKeyValue(i + 1, j);
			if (bothTerrainBlock[Bkey].BlockData.SelfType == BackgroundBlockType.Grass)
			{
				result += 100;
			}
		}

		if (j + 1 < hAndW.y + 2)
		{
			Bkey = GetKeyValue(i, j + 1);
			if (bothTerrainBlock[Bkey].BlockData.SelfType == BackgroundBlockType.Grass)
			{
				result += 10;
			}
		}

		if (j - 1 >= 0)
		{
			Bkey = GetKeyValue(i, j - 1);
			if (bothTerrainBlock[Bkey].BlockData.SelfType == BackgroundBlockType.Grass)
			{
				result += 1;
			}
		}

		if (result == 0)
		{
			return 0;
		}

		return result;
	}

	/// <summary>
	/// 从缓存中读取地形数据
	/// </summary>
	private void InitTerrainFromCache()
	{
		// Rebuilds the background from the cached tile list. Entries whose key is not in the
		// background grid are skipped.
		List<TerrainBlockData> terrainDatas = PyramidDefinitionModel.selfTerrainData;
		for (int i = 0; i < terrainDatas.Count; i++)
		{
			int key = GetKeyValue(terrainDatas[i].SelfPostion.x, terrainDatas[i].SelfPostion.y);
			if (bothTerrainBlock.ContainsKey(key))
			{
				bothTerrainBlock[key].BlockData = terrainDatas[i];
				bothTerrainBlock[key].InitSelfData(new IntPostion(terrainDatas[i].SelfPostion.x, terrainDatas[i].SelfPostion.y), terrainDatas[i].SelfType);
				bothTerrainBlock[key].BlockData.PictureCode = terrainDatas[i].PictureCode;
				bothTerrainBlock[key].BlockData.SpriteIndex = terrainDatas[i].SpriteIndex;
			}
		}
		Log.Debug(PyramidDefinitionModel.selfTerrainData.Count);
	}

	/// <summary>
	/// 填充特殊物品数据到模型
	/// </summary>
	public void FillSpecialBlocksToModel()
	{
		// Rebuilds the list from scratch. For BalckObstacle or Filling cells, only the central
		// cell's data is recorded, so a multi-cell object is stored once. A null SelfData is
		// logged with the object ID and still added.
		PyramidDefinitionModel.selfSpecialData.Clear();
		foreach (var item in bothBlock)
		{
			if (item.Value.Type == BlockType.BalckObstacle || item.Value.Type == BlockType.Filling)
			{
				if (item.Value.IsPyramidObjectCentral)
				{
					if (item.Value.SelfData == null)
					{
						Log.Error(item.Value.PyramidObjectID);
					}
					PyramidDefinitionModel.selfSpecialData.Add(item.Value.SelfData);
				}
			}
		}
	}

	/// <summary>
	/// 从缓存中读取特殊物品
	/// </summary>
	private void InitSpecialFastFromCache()
	{
		// Restores the ID and data on each cached cell, then PutInBlock applies the object to its
		// cells again. Entries outside the grid are skipped.
		List<BasicBlockData> specialDatas = PyramidDefinitionModel.selfSpecialData;
		for (int i = 0; i < specialDatas.Count; i++)
		{
			int key = GetKeyValue(specialDatas[i].postion.x, specialDatas[i].postion.y);
			if (bothBlock.ContainsKey(key))
			{
				bothBlock[key].PyramidObjectID = specialDatas[i].pyramidObjectID;
				bothBlock[key].SelfData = specialDatas[i];
				PyramidDefinitionModel.PutInBlock(specialDatas[i].postion, specialDatas[i].pyramidObjectID, bothBlock);
			}
		}
	}

	/// <summary>
	/// 填充障碍物到空余格子
	/// </summary>
	public void FillInObstacleBlocks()
	{
		foreach (var item in bothBlock)
		{
			// Every cell that is not BalckObstacle and not marked 1001/1002 gets an obstacle with
			// Life 3. Each such cell also takes the next OnlyID from the model's counter, which
			// StartDestroyingTheMark groups attacks by.
			if (item.Value.Type != BlockType.BalckObstacle && item.Value.PyramidObjectID != 1001 && item.Value.PyramidObjectID != 1002)
			{
				ObstacleBlock obstacle = Instantiate(Resources.Load<ObstacleBlock>("UI/MiningGameUI/PyramidObstacle/Obs_3001"));
				obstacle.SelfData = new ObstacleBlockData();
				obstacle.SelfData.Life = 3;
				obstacle.SelfData.Postion = new IntPostion(item.Value.Postion_X, item.Value.Postion_Y);
				item.Value.SelfObstacleBlock = obstacle;
				PyramidDefinitionModel.selfObstacleData.Add(item.Value.SelfObstacleBlock.SelfData);
				item.Value.OnlyID = PyramidDefinitionModel.onlyIDAccumulated;
				PyramidDefinitionModel.onlyIDAccumulated++;
			}
		}
	}

	/// <summary>
	/// 从缓存中读取障碍物
	/// </summary>
	private void InitObstacleFromCache()
	{
		// Recreates the obstacles around the cached data objects themselves, so their saved Life
		// values carry over.
		List<ObstacleBlockData> obstacleDatas = PyramidDefinitionModel.selfObstacleData;
		for (int i = 0; i < obstacleDatas.Count; i++)
		{
			int key = GetKeyValue(obstacleDatas[i].Postion.x, obstacleDatas[i].Postion.y);
			if (bothBlock.ContainsKey(key))
			{
				ObstacleBlock obstacle = Instantiate(Resources.Load<ObstacleBlock>("UI/MiningGameUI/PyramidObstacle/Obs_3001"));
				obstacle.SelfData = obstacleDatas[i];
				obstacle.SelfData.Life = obstacle.SelfData.Life;
				bothBlock[key].SelfObstacleBlock = obstacle;
			}
		}
	}

	/// <summary>
	/// 从缓存中读取Npc位置
	/// </summary>
	public void InitNpcPostionFromCache()
	{
		// Takes the cached NPC data and moves the NPC onto its cell, if that cell exists in the
		// grid.
		npc.Data = PyramidDefinitionModel.selfNpc;
		npc.Data.ChoiceNpcIndex = npc.Data.ChoiceNpcIndex;
		int key = GetKeyValue(npc.Data.NpcPostion.x, npc.Data.NpcPostion.y);
		if (bothBlock.ContainsKey(key))
		{
			npc.transform.position = bothBlock[key].transform.position;
		}
	}

	/// <summary>
	/// 初始化Npc位置
	/// </summary>
	public void InitNpcPostion()
	{
		// If several cells hold 1001, the last one enumerated wins. If none does, npc.Data keeps
		// its old value, and that value is still written back to the model.
		foreach (var item in bothBlock)
		{
			if (item.Value.PyramidObjectID == 1001)
			{
				npc.Data = new PyrNpcData();
				npc.Data.ChoiceNpcIndex = PyramidDefinitionModel.selfNpc.ChoiceNpcIndex;
				npc.Data.NpcPostion = new IntPostion(item.Value.Postion_X, item.Value.Postion_Y);
				npc.transform.position = item.Value.transform.position;
			}
		}
		PyramidDefinitionModel.selfNpc = npc.Data;
	}

	/// <summary>
	/// 监测攻击范围
	/// </summary>
	/// <param name="Tip"></param>
	public void DetectAttacRange(BasicBlock Tip)
	{
		// Old marks are cleared first so moving between cells leaves no earlier range behind. Any
		// other tool type marks nothing.
		HideBothMakeTip();
		switch (MiningGameUICtrl.instance.Type)
		{
			case MiningGameType.Shovel://铲子攻击范围
				ShovelRange(Tip);
				break;
			case MiningGameType.ExplosiveBucket://炸药桶范围
				ExplosiveBucketRange(Tip);
				break;
			case MiningGameType.RemoteBomb://雷管范围
				RemoteBombRange(Tip);
				break;
		}
	}

	/// <summary>
	/// 铲子式攻击范围
	/// </summary>
	/// <param name="Tip"></param>
	public void ShovelRange(BasicBlock Tip)
	{
		int key = GetKeyValue(Tip.Postion_X, Tip.Postion_Y);
		if (bothBlock.ContainsKey(key))
		{
			bothBlock[key].MarkedTip = true;
		}
	}

	/// <summary>
	/// 炸药桶范围
	/// </summary>
	/// <param name="Tip"></param>
	public void ExplosiveBucketRange(BasicBlock Tip)
	{
		#region 十字范围
		// Plus shape with arms of length 2: up to 9 cells, with the centre marked by both loops.
		// At (0,0) only 5 cells fall inside the grid.
		for (int i = Tip.Postion_X - 2; i <= Tip.Postion_X + 2; i++)
		{
			if (i >= 0 && i < hAndW.x)
			{
				int key = GetKeyValue(i, Tip.Postion_Y);
				if (bothBlock.ContainsKey(key))
				{
					bothBlock[key].MarkedTip = true;
				}
			}
		}
		#endregion

		#region 十字范围
		for (int i = Tip.Postion_Y - 2; i <= Tip.Postion_Y + 2; i++)
		{
			if (i >= 0 && i < hAndW.y)
			{
				int key = GetKeyValue(Tip.Postion_X, i);
				if (bothBlock.ContainsKey(key))
				{
					bothBlock[key].MarkedTip = true;
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// 雷管范围
	/// </summary>
	/// <param name="Tip"></param>
	public void RemoteBombRange(BasicBlock Tip)
	{
		#region 当前方块周围的方块
		// A 3x3 square clipped to the grid: 9 cells in the middle, 4 in a corner.
		for (int x = Tip.Postion_X - 1; x < Tip.Postion_X + 2; x++)
		{
			if (x >= 0 && x < hAndW.x)
			{
				for (int y = Tip.Postion_Y - 1; y < Tip.Postion_Y + 2; y++)
				{
					if (y >= 0 && y < hAndW.y)
					{
						int key = GetKeyValue(x, y);
						if (bothBlock.ContainsKey(key))
						{
							bothBlock[key].MarkedTip = true;
						}
					}
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// 开始进行消灭标记了的方块
	/// </summary>
	/// <param name="Tip"></param>
	public void StartDestroyingTheMark(BasicBlock Tip)
	{
		// OnlyIDs already attacked during this call.
		List<int> onlyIDLimit = new List<int>();

		foreach (var item in bothBlock)
		{
			// Cells with obstacles are attacked one by one. Other marked cells are attacked once
			// per OnlyID, so an object spread over several marked cells takes a single hit.
			if (item.Value.MarkedTip && item.Value.SelfObstacleBlock != null)//如果标记了，并且这个方块是障碍物否则就直接销毁
			{
				item.Value.BeAttacked();
			}
			else if (item.Value.MarkedTip && !onlyIDLimit.Contains(item.Value.OnlyID))
			{
				item.Value.BeAttacked();
				onlyIDLimit.Add(item.Value.OnlyID);
			}

			#region Npc的检测
			// If the NPC's recorded cell is marked, the NPC switches to Blacken. The check runs
			// for every entry but matches only the one key.
			IntPostion npcPostion = npc.Data.NpcPostion;
			int npcKEY = GetKeyValue(npcPostion.x, npcPostion.y);
			if (item.Key == npcKEY && item.Value.MarkedTip)
			{
				npc.State = SpineState.Blacken;
			}
			#endregion
		}
	}

	/// <summary>
	/// 是否存在npc
	/// </summary>
	/// <param name="X"></param>
	/// <param name="Y"></param>
	/// <returns></returns>
	public bool IsExitNpc(int X, int Y)
	{
		// Compares packed keys, which matches comparing coordinates while Y stays below 1000.
		IntPostion npcPostion = npc.Data.NpcPostion;
		int npcKEY = GetKeyValue(npcPostion.x, npcPostion.y);
		int xxKey = GetKeyValue(X, Y);
		if (xxKey == npcKEY)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// 销毁相同ID的物体
	/// </summary>
	/// <param name="id"></param>
	public void DestoryTheSameOnlyIDBolck(int id)
	{
		// Life is decremented on each central cell with this id. If any reaches exactly 0, every
		// cell with the id becomes an empty Normol cell with OnlyID -1. With Life 2, the first
		// call leaves 1 and the second clears the object.
		bool isNeedDestoryAll = false;
		foreach (var item in bothBlock)
		{
			if (item.Value.OnlyID == id && item.Value.IsPyramidObjectCentral)
			{
				item.Value.SelfData.Life--;
				if (item.Value.SelfData.Life == 0)
				{
					isNeedDestoryAll = true;
				}
			}
		}

		if (isNeedDestoryAll)
		{
			foreach (var item in bothBlock)
			{
				if (item.Value.OnlyID == id)
				{
					item.Value.PyramidObjectID = 0;
					item.Value.Type = BlockType.Normol;
					item.Value.OnlyID = -1;
				}
			}
		}

	}

	/// <summary>
	/// 隐藏所有标记
	/// </summary>
	public void HideBothMakeTip()
	{
		// Clears marks on every play cell.
		foreach (var item in bothBlock)
		{
			item.Value.MarkedTip = false;
		}
	}

	#region Npc
	/// <summary>
	/// Npc开始移动
	/// </summary>
	public void NpcStartMove(BasicBlock tipBlock)
	{
		// Searches from the NPC's recorded cell, which OnComplete updates after each walk.
		// Clicking the NPC's own cell gives an empty path in both searches, so it ends at the "no
		// path" log.
		IntPostion npcPostion = npc.Data.NpcPostion;
		int npcKEY = GetKeyValue(npcPostion.x, npcPostion.y);
		NpcFingAccessiblePath(bothBlock[npcKEY], tipBlock);
		Log.Debug("Npc路径点" + NpcpathTagert.Count);
		if (NpcpathTagert.Count > 0)
		{
			action_Type = MiningOperatingType.PlayerMoving;
			Vector3[] paths = new Vector3[NpcpathTagert.Count];
			for (int i = 0; i < NpcpathTagert.Count; i++)
			{
				paths[i] = NpcpathTagert[i].transform.position;
			}
			npc.State = SpineState.walk;
			// Takes 0.5 s per cell, so four cells take 2 s. OnComplete reads the last entry of
			// NpcpathTagert, so the list must stay unchanged until the tween ends.
			npc.transform.DOPath(paths, 0.5F * paths.Length, PathType.Linear, PathMode.Full3D, 10)
				.SetEase(Ease.Linear)
				.OnComplete(() =>
				{
					npc.Data.NpcPostion = new IntPostion(NpcpathTagert[NpcpathTagert.Count - 1].Postion_X, NpcpathTagert[NpcpathTagert.Count - 1].Postion_Y);
					action_Type = MiningOperatingType.Normol;
					npc.State = SpineState.idle;
					NpcpathTagert.Clear();
				});
		}
		else
		{
			// Retries with obstacle cells allowed at a penalty and highlights that route as a
			// hint. Clicks are blocked while each highlighted cell's 4 s tween runs; its
			// completion restores Normol. The list is emptied at once, but the blocks keep
			// StartPathTip.
			Log.Debug("Npc无法到达");
			NpcpathTagert.Clear();
			NpcFingComplexityAccessiblePath(bothBlock[npcKEY], tipBlock);
			if (NpcpathTagert.Count > 0)
			{
				action_Type = MiningOperatingType.PlayerMovingErrorTip;
				for (int i = 0; i < NpcpathTagert.Count; i++)
				{
					NpcpathTagert[i].StartPathTip = true;
					float myFloat = 0;
					DOTween.To(() => myFloat, x => myFloat = x, 52, 4)
						.OnComplete(() =>
						{
							action_Type = MiningOperatingType.Normol;
						});
				}
			}
			else
			{
				Log.Debug("没有任何可走路径");
			}
			NpcpathTagert.Clear();
		}
	}

	/// <summary>
	/// 找到Npc的位置
	/// </summary>
	/// <returns></returns>
	public BasicBlock GetNpcPotion()
	{
		// Returns the first cell holding 1001, or null after logging an error. This can differ
		// from npc.Data.NpcPostion, which follows the NPC's moves.
		foreach (var item in bothBlock)
		{
			if (item.Value.PyramidObjectID == 1001)
			{
				return item.Value;
			}
		}
		Log.Error("无法找到Npc");
		return null;
	}

	/// <summary>
	/// Npc寻找可通行路径
	/// </summary>
	/// <param name="startBlock"></param>
	/// <param name="endBlock"></param>
	private void NpcFingAccessiblePath(BasicBlock startBlock, BasicBlock endBlock)
	{
		#region a*算法
		//需要遍历的方块
		List<BasicBlock> openSet = new List<BasicBlock>();

		//已经遍厉过的方块
		HashSet<BasicBlock> closeSet = new HashSet<BasicBlock>();

		//找到开始的方块，放进去遍历数组
		openSet.Add(startBlock);

		//当到达结束则停止循环
		while (openSet.Count > 0)
		{
			// Same A* as FingdingPath, except it always records into NpcpathTagert and also skips
			// cells holding a SelfObstacleBlock, so only free cells are walked.
			lossMount++;
			//临时损耗
			BasicBlock currentBlock = openSet[0];
			//循环至数组数量
			for (int i = 0; i < openSet.Count; i++)
			{
				if (openSet[i].fCost < currentBlock.fCost || openSet[i].fCost == currentBlock.fCost && openSet[i].hCost < currentBlock.hCost)
				{
					currentBlock = openSet[i];
				}
			}
			//循环后得到的最小消耗数值从 遍历数组里移除 方块
			openSet.Remove(currentBlock);
			//把方块标记为已经访问过起来
			closeSet.Add(currentBlock);
			if (currentBlock == endBlock)
			{
				lossIsSuccess = true;
				//开始制造路径
				NpcGeneratePath(startBlock, endBlock);

				return;
			}

			//将邻居数量放进去
			foreach (BasicBlock neibour in GetNeibourHood(currentBlock))
			{
				///判断障碍物
				if (neibour.Type == BlockType.BalckObstacle || closeSet.Contains(neibour))
				{
					continue;
				}

				if (neibour.SelfObstacleBlock != null)
				{
					continue;
				}
				int selfConsumption = currentBlock.gCost + NpcGetDistanceBasicBlocks(currentBlock, neibour);
				if (selfConsumption < neibour.gCost || !openSet.Contains(neibour))
				{
					//为下一个方块设置 当前消耗
					neibour.gCost = selfConsumption;
					//为下一个方块设置 到目标点的消耗
					neibour.hCost = NpcGetDistanceBasicBlocks(neibour, endBlock);
					//下一个方块设置 父节点
					neibour.parent = currentBlock;
					if (!openSet.Contains(neibour))
					{
						openSet.Add(neibour);
					}
				}
			}

		}

		#endregion
	}
	/// <summary>
	/// 返回 两个方块的距离
	/// </summary>
	/// <param name="a"></param>
	/// <param name="b"></param>
	/// <returns></returns>
	int NpcGetDistanceBasicBlocks(BasicBlock a, BasicBlock b)
	{
		//消耗数值 方法：(绝对值函数)
		int distanceX = Mathf.Abs(a.Postion_X - b.Postion_X);
		// Same formula as getDistanceBasicBlocks: 10 per orthogonal step.
		int distanceY = Mathf.Abs(a.Postion_Y - b.Postion_Y);

		//当前点距离 比 目标点距离长  或者  目标点距离 比 当前点距离长 如下
		if (distanceX > distanceY)
		{
			//那么对角距离的公式如下
			return 14 * distanceY + 10 * (distanceX - distanceY);
		}
		return 14 * distanceX + 10 * (distanceY - distanceX);

	}

	/// <summary>
	/// Npc寻找 含有复杂因子的路径
	/// </summary>
	/// <param name="startBlock"></param>
	/// <param name="endBlock"></param>
	private void NpcFingComplexityAccessiblePath(BasicBlock startBlock, BasicBlock endBlock)
	{
		#region a*算法
		//需要遍历的方块
		List<BasicBlock> openSet = new List<BasicBlock>();

		//已经遍厉过的方块
		HashSet<BasicBlock> closeSet = new HashSet<BasicBlock>();

		//找到开始的方块，放进去遍历数组
		openSet.Add(startBlock);

		//当到达结束则停止循环
		while (openSet.Count > 0)
		{
			// Same as NpcFingAccessiblePath, except obstacle cells can be entered at a cost.
			lossMount++;
			//临时损耗
			BasicBlock currentBlock = openSet[0];
			//循环至数组数量
			for (int i = 0; i < openSet.Count; i++)
			{
				if (openSet[i].fCost < currentBlock.fCost || openSet[i].fCost == currentBlock.fCost && openSet[i].hCost < currentBlock.hCost)
				{
					currentBlock = openSet[i];
				}
			}
			//循环后得到的最小消耗数值从 遍历数组里移除 方块
			openSet.Remove(currentBlock);
			//把方块标记为已经访问过起来
			closeSet.Add(currentBlock);
			if (currentBlock == endBlock)
			{
				lossIsSuccess = true;
				//开始制造路径
				NpcGeneratePath(startBlock, endBlock);

				return;
			}

			//将邻居数量放进去
			foreach (BasicBlock neibour in GetNeibourHood(currentBlock))
			{
				///判断障碍物
				if (neibour.Type == BlockType.BalckObstacle || closeSet.Contains(neibour))
				{
					continue;
				}
				int selfConsumption = currentBlock.gCost + NpcGetDistanceBasicBlocks(currentBlock, neibour);
				if (neibour.SelfObstacleBlock != null)
				{
					// A step onto an obstacle costs 110 instead of 10, so a detour of fewer than
					// ten extra free cells is preferred over crossing one obstacle.
					selfConsumption += 100;
				}

				if (selfConsumption < neibour.gCost || !openSet.Contains(neibour))
				{
					//为下一个方块设置 当前消耗
					neibour.gCost = selfConsumption;
					//为下一个方块设置 到目标点的消耗
					neibour.hCost = NpcGetDistanceBasicBlocks(neibour, endBlock);
					//下一个方块设置 父节点
					neibour.parent = currentBlock;
					if (!openSet.Contains(neibour))
					{
						openSet.Add(neibour);
					}
				}
			}

		}

		#endregion
	}

	/// <summary>
	/// 为寻路算法生成路径   (为Npc)
	/// </summary>
	/// <param name="startNode"></param>
	/// <param name="endNode"></param>
	void NpcGeneratePath(BasicBlock startNode, BasicBlock endNode)
	{
		List<BasicBlock> path = new List<BasicBlock>();
		BasicBlock currentNode = endNode;
		// Same parent walk as GeneratePath without the isStart option: the start is left out, the
		// end included, and the cells are appended to whatever NpcpathTagert already holds.
		while (currentNode != startNode)
		{
			path.Add(currentNode);
			currentNode = currentNode.parent;
		}
		path.Reverse();

		for (int i = 0; i < path.Count; i++)
		{
			NpcpathTagert.Add(path[i]);
		}

	}
	#endregion
}
