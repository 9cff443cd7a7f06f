/*
 * Manages the ground sprites of one map cell, whose id packs a row as gridId / 10000 and a column
 * as gridId % 10000, with the id's parity choosing which neighbour offsets apply. Each cell owns
 * five pooled sprite slots in terr and five matching decoration slots in episodes, taken from and
 * returned to TerrainItemPool. SetTerrSprite reads the terrainType of the cell and its neighbours
 * from GameData.gridItemInfo, asks TableMgr for sprite names and x-scales, and writes them through
 * GetSprite into slots of this cell and of neighbouring TerrainInfo objects. GetSpriteRenderString
 * flattens the slots to two strings, and CleraTerrain hands every slot back to the pool.
 */
using UnityEngine;



public class TerrainInfo
{
    /// <summary>
    /// Row bound: when gridId / 10000 is at or above this, SetTerrSprite gives the cell no
    /// neighbour in the next row, so ids +9999, +10000 and +10001 become -1.
    /// </summary>
    const int MAP_HIGHT = 79;
    /// <summary>
    /// 坐标
    /// </summary>
    private int gridId;
    /// <summary>
    /// 地形数组
    /// </summary>
    private TerrainPool[] terr = new TerrainPool[5];
    /// <summary>
    /// 装饰数组
    /// </summary>
    private TerrainPool[] episodes = new TerrainPool[5];

    /// <summary>
    /// Parent transform handed to each pooled item's InitData; only the constructor taking a
    /// Transform sets it, so cells built any other way pass null.
    /// </summary>
    private Transform _preant;

    public void SetBuidingAttribute(bool isHave)
    {
        isWhetherHave = isHave;
    }
    /// <summary>
    /// 设置地形占格
    /// </summary>
    private int terrainType = 1;

    /// <summary>
    /// Written only by SetBuidingAttribute and read only by GetBuidingAttribute.
    /// </summary>
    private bool isWhetherHave;
    /// <summary>
    /// 设置地形是否可编辑
    /// </summary>
    private int terrainAttribute = -1;

    public TerrainInfo()
    {
    }

    /// <summary>
    /// Adopts the caller's array as terr, replacing the default five-slot one, and gives every
    /// entry sprite "1001" at scale 1; every entry must be non-null or the loop throws.
    /// </summary>
    public TerrainInfo(TerrainPool[] _terr, int _gridId, int _terrainType)
    {
        this.terr = _terr;
        this.gridId = _gridId;
        this.terrainType = _terrainType;
        for (int i = 0; i < _terr.Length; i++)
        {
            _terr[i].SetSprite(ComUtil.GetSpriteForGameFile_AtlasBySpriteName("1001"), 1, 1, false, gridId);
        }
    }

    /// <summary>
    /// Unlike the field default of -1, this constructor makes terrainAttribute 1 unless told
    /// otherwise, so such cells count as editable in IsCanEditorTerrain.
    /// </summary>
    public TerrainInfo(int _gridId, Transform _parte, int _terrainType,int _terrainAttribute =1)
    {
        gridId = _gridId;
        terrainType = _terrainType;
        _preant = _parte;
        terrainAttribute = _terrainAttribute;
    }

    /// <summary>
    /// Integer row minus half a step for odd ids: 30004 gives 3, 30005 gives 2.5.
    /// </summary>
    private float GetBuildingSorderLayer(int _gridId)
    {
        return (((_gridId / 10000) - (_gridId % 2 * 0.5f)));
    }
    
    /// <summary>
    /// 设置地形属性 通过类型  0 为气球 1 为建筑
    /// </summary>
    /// <param name="type"></param>
    public void SetTerrainType(int type)
    {
        this.terrainType = type;
    }

    /// <summary>
    /// 设置当前是是否可编辑的地形
    /// </summary>
    /// <param name="_index"></param>
    public void SetTerrainAttribute(int _index)
    {
        terrainAttribute = _index;
    }
    
    public bool GetBuidingAttribute()
    {
        return isWhetherHave;
    }

    public int CheckTerrainAttribute()
    {
        return terrainAttribute;
    }

    /// <summary>
    /// Only the value 1 means editable; -1, 0 and every other value return false.
    /// </summary>
    public bool IsCanEditorTerrain()
    {
        if (terrainAttribute == 1)
            return true;
        else
            return false;
    }

    public int GetTerrainType()
    {
        return this.terrainType;
    }
    /// <summary>
    /// 获取当前的id
    /// </summary>
    public int GetGrid()
    {
        return gridId;
    }
    /// <summary>
    /// 是否地形 0或1 1 为空白地块  2为建筑
    /// </summary>
    public bool IsBuiltType(int _type)
    {
        if (_type == 0)
            return terrainType == 1;
        else
            return terrainType > 1;
    }

    public int GetTerrainAttribute()
    {
        return terrainAttribute;
    }

/// <summary>
/// Joins each slot's sprite name with "-" and its x-scale with ","; an empty slot writes "0" and 1.
/// Example: five slots with only slot 0 holding "2003" at scale 1 give "2003-0-0-0-0" and
/// "1,1,1,1,1".
/// </summary>
public string[] GetSpriteRenderString()
{
string strings = string.Empty;
string scal = string.Empty;
for (int i = 0; i < terr.Length; i++)
	{
	if (terr[i] != null)
		{
		strings += terr[i].GetSpriteName();
			scal += terr[i].transform.localScale.x;
		}
	else
		{
		strings += "0";
			scal += 1;
		}
	if (i < terr.Length - 1)
		{
		strings += "-";
			scal += "," ;
		}
	}


return new string[] { strings, scal };
}

    /// <summary>
    /// Runs four passes, each over a group of four cells that holds this one at a different index
    /// (2, then 3, then 0, then 1). A pass collects the group's terrain types, gets five sprite
    /// names and five x-scales from TableMgr for that combination, and writes them into fixed slots
    /// of the group's cells, so one call also rewrites slots owned by neighbouring cells.
    /// </summary>
    public void SetTerrSprite()
    {
        int[] currentArray = new int[4] ;
        // A neighbour id is -1 when it would leave the map; e.g. even id 30004 yields 30002,
        // 30003, 30004 and 40003 in this first pass.
        currentArray[0] = gridId % 10000 - 2 > 0 ? gridId - 2 : -1;
        if (gridId % 2 == 0)
        {
            currentArray[1] = gridId % 10000 > 1 ? gridId - 1 : -1;
            currentArray[3] = gridId/10000 >= MAP_HIGHT ? -1 : gridId % 10000 > 1 ? gridId + 9999 : -1 ;
        }
        else
        {
            currentArray[1] =gridId < 20001? -1: gridId % 10000 > 1 ? gridId - 10001 : -1 ;
            currentArray[3] = gridId % 10000 > 1 ?  gridId - 1 : -1 ;
        }
        currentArray[2] = gridId;
        int[] typeArray = new int[4];
        for (int i = 0; i < 4; i++)
        {
            // Ids of 1 or less, including -1, are read as type 1, so missing neighbours count as
            // blank.
            typeArray[i] = currentArray[i] > 1 ? GameData.gridItemInfo[currentArray[i]].terrainType : 1 ;
        }
        // Both lookups return five entries; in this pass entries 0 and 1 fill this cell's slots 0
        // and 4, and the rest fill neighbours' slots.
        string[] TerrainLits = TableMgr.Instance.GetTerrainSpriteList(typeArray);
        int[] scalLits = TableMgr.Instance.GetTerrainSpriteScalXList(typeArray);

        GetSprite(this,0,TerrainLits[0], scalLits[0]);
        GetSprite(this, 4, TerrainLits[1] , scalLits[1]);
        // Neighbour writes are skipped where the id is -1.
        if (currentArray[0] > 0)
        {
            GetSprite(GameData.gridItemInfo[currentArray[0]],2, TerrainLits[2], scalLits[2]);
        }

        if (currentArray[1] > 0)
        {
            GetSprite(GameData.gridItemInfo[currentArray[1]],3, TerrainLits[3], scalLits[3]);
        }

        if (currentArray[3] > 0)
        {
            GetSprite(GameData.gridItemInfo[currentArray[3]], 1, TerrainLits[4], scalLits[4]);
        }

        // Second pass: this cell sits at index 3; its own slot 1 gets entry 0, and entries 1 to 4
        // go to slots 2, 3, 0 and 4 of the other cells.
        if (gridId % 2 == 0)
        {
            currentArray[0] = gridId % 10000 > 1 ? gridId - 1 : -1;
            currentArray[2] = gridId % 10000 < 100 ? gridId + 1 : -1;
        }
        else
        {
            currentArray[0] = gridId < 20001 ? -1 : gridId % 10000 > 1 ? gridId - 10001 : -1;
            currentArray[2] = gridId < 20001 ? -1 : gridId % 10000 < 100 ? gridId - 9999 : -1;
        }
        // The id one row back (gridId - 10000) is used only for ids above 20000.
        currentArray[1] = gridId > 20000 ? gridId - 10000 : -1;
        currentArray[3] = gridId;


        for (int i = 0; i < 4; i++)
        {
            typeArray[i] = currentArray[i] > 1 ? GameData.gridItemInfo[currentArray[i]].terrainType : 1;
        }
        TerrainLits = TableMgr.Instance.GetTerrainSpriteList(typeArray);
        scalLits = TableMgr.Instance.GetTerrainSpriteScalXList(typeArray);
        GetSprite(this, 1, TerrainLits[0], scalLits[0]);

        if (currentArray[0] > 0)
        {
            GetSprite(GameData.gridItemInfo[currentArray[0]],2, TerrainLits[1], scalLits[1]);
        }

        if (currentArray[1] > 0)
        {
            GetSprite(GameData.gridItemInfo[currentArray[1]],3, TerrainLits[2], scalLits[2]);
        }

        if (currentArray[2] > 0)
        {
            GetSprite(GameData.gridItemInfo[currentArray[2]],0, TerrainLits[3], scalLits[3]);
            GetSprite(GameData.gridItemInfo[currentArray[2]], 4, TerrainLits[4], scalLits[4]);
        }

        // Third pass: this cell sits at index 0 and receives entry 0 in its slot 2.
        if (gridId % 2 == 0)
        {
            currentArray[1] = gridId % 10000 < 100 ? gridId + 1 : -1;
            currentArray[3] = gridId / 10000  >= MAP_HIGHT ?  -1: gridId % 10000 < 100 ? gridId + 10001 : -1;
        }
        else
        {
            currentArray[1] = gridId <20001 ? -1 : gridId % 10000 < 100 ? gridId - 9999 : -1;
            currentArray[3] = gridId % 10000 < 100 ? gridId + 1 : -1;
        }
        currentArray[0] = gridId;
        // The cell two columns on (gridId + 2) is used only while the column is below 99.
        currentArray[2] = gridId % 10000 < 99 ? gridId + 2 : -1;


        for (int i = 0; i < 4; i++)
        {
            typeArray[i] = currentArray[i] > 1 ? GameData.gridItemInfo[currentArray[i]].terrainType : 1;
        }
        TerrainLits = TableMgr.Instance.GetTerrainSpriteList(typeArray);
        scalLits = TableMgr.Instance.GetTerrainSpriteScalXList(typeArray);
        GetSprite(this, 2, TerrainLits[0], scalLits[0]);

        if (currentArray[1] > 0)
        {
            GetSprite(GameData.gridItemInfo[currentArray[1]],3, TerrainLits[1], scalLits[1]);
        }

        if (currentArray[2] > 0)
        {
            GetSprite(GameData.gridItemInfo[currentArray[2]],0, TerrainLits[2], scalLits[2]);
            GetSprite(GameData.gridItemInfo[currentArray[2]], 4, TerrainLits[3], scalLits[3]);
        }

        if (currentArray[3] > 0)
        {
            GetSprite(GameData.gridItemInfo[currentArray[3]],1, TerrainLits[4], scalLits[4]);
        }

        // Fourth pass: this cell sits at index 1 and receives entry 0 in its slot 3; index 3 is
        // gridId + 10000 unless the row has reached MAP_HIGHT.
        if (gridId%2==0)
        {
            currentArray[0] = gridId / 10000 >= MAP_HIGHT ? -1 : gridId % 10000 > 1 ? gridId + 9999 : -1;
            currentArray[2] = gridId / 10000 >= MAP_HIGHT ?  - 1: gridId % 10000 < 100 ?  gridId + 10001 : -1;
        }
        else
        {
            currentArray[0] = gridId % 10000 > 1 ? gridId - 1 : -1;
            currentArray[2] = gridId % 10000 < 100 ? gridId + 1 : -1;
        }
        currentArray[1] = gridId;
        currentArray[3] = gridId / 10000 < MAP_HIGHT ? gridId + 10000 : -1;
        for (int i = 0; i < 4; i++)
        {
            typeArray[i] = currentArray[i] > 1 ?  GameData.gridItemInfo[currentArray[i]].terrainType : 1;
        }
        TerrainLits = TableMgr.Instance.GetTerrainSpriteList(typeArray);
        scalLits = TableMgr.Instance.GetTerrainSpriteScalXList(typeArray);
        GetSprite(this, 3, TerrainLits[0], scalLits[0]);

        if (currentArray[0] > 0)
        {
            GetSprite(GameData.gridItemInfo[currentArray[0]],2, TerrainLits[1], scalLits[1]);
        }

        if (currentArray[2] > 0)
        {
            GetSprite(GameData.gridItemInfo[currentArray[2]],0, TerrainLits[2], scalLits[2]);
            GetSprite(GameData.gridItemInfo[currentArray[2]], 4, TerrainLits[3], scalLits[3]);
        }

        if (currentArray[3] > 0)
        {
            GetSprite(GameData.gridItemInfo[currentArray[3]],1, TerrainLits[4], scalLits[4]);
        }
    }

    /// <summary>
    /// Returns every pooled terrain and decoration object to TerrainItemPool and nulls the slots;
    /// terr is indexed inside the episodes loop, so it must have at least as many entries.
    /// </summary>
    public void CleraTerrain()
    {
        for (int i = 0; i < episodes.Length; i++)
        {
            if (episodes[i] != null)
            {
                TerrainItemPool.instance.DesGo(episodes[i]);
                episodes[i] = null;
            }
            if (terr[i] != null)
            {
                TerrainItemPool.instance.DesGo(terr[i]);
                terr[i] = null;
            }
        }
    }


    /// <summary>
    /// Fills slot _index of _info, which is this cell or a neighbour, with sprite spName at x-scale
    /// scalX, reusing the pooled object already in the slot if there is one.
    /// </summary>
    private void GetSprite(TerrainInfo _info,int _index,string spName,int scalX )
    {
        // Any decoration in the slot is always released first, so a decoration never outlives a
        // sprite change.
        if (_info.episodes[_index] != null)
        {
            TerrainItemPool.instance.DesGo(_info.episodes[_index]);
            _info.episodes[_index] = null;
        }
        // Names "1001" and "0" leave the slot empty: its terrain object goes back to the pool and
        // no decoration is added.
        if (spName == "1001" || spName == "0")
        {
            if (_info.terr[_index] != null)
            {
                TerrainItemPool.instance.DesGo(_info.terr[_index]);
                _info.terr[_index] = null;
            }
            return;
        }

        if (_info.terr[_index] == null)
            _info.terr[_index] = TerrainItemPool.instance.GetGo();
        // InitData runs for reused objects as well as new ones, with this cell's id, the slot
        // index and the parent.
        _info.terr[_index].InitData(_info.gridId, _index, _info._preant);
        // The third argument comes from the first character of spName; the decoration below passes
        // that character plus one.
        _info.terr[_index].SetSprite(ComUtil.GetSpriteForGameFile_AtlasBySpriteName(spName), scalX, spName[0], false, _info.gridId);
        // Sprites whose numeric name is in the 2000s, except 2001, get a decoration: 2015 / 1000 =
        // 2, so it qualifies, and its decoration name is 7000 + 2015 % 1000 = 7015, set with the
        // final flag true.
        if (_info.terr[_index].GetSpriteName_Int()/1000 == 2&&spName != "2001")
        {
            if (_info.episodes[_index] == null)
                _info.episodes[_index] = TerrainItemPool.instance.GetGo();
            _info.episodes[_index].InitData(_info.gridId, _index, _info._preant);
            _info.episodes[_index].SetSprite(ComUtil.GetSpriteForGameFile_AtlasBySpriteName((7000 + _info.terr[_index].GetSpriteName_Int() % 1000).ToString()), scalX, spName[0] + 1, true, _info.gridId);
        }

    }

}
