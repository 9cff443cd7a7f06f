/*
 * Static grid utilities: converts between grid ids (y * 10000 + x) and world positions, and
 * buffers terrain edits per cell. SaveTerrain applies the buffered edits to GameData.gridItemInfo
 * and sends them to the server in one message. Edits stay in tmpDic until saved or removed; each
 * saved entry is also appended to cacheTerrainChange.
 */
using System.Collections.Generic;
using UnityEngine;
using RALREREL;

public class MapBase : EventNode
{
    protected Transform parent;
    public SpriteRenderer item;
    public Transform[] parentList;

    public static Transform GameBuilding;

    public static Transform mGameBuilding { get { return GameBuilding; } }

    /// <summary>
    /// Pending terrain edits keyed by grid id; a later edit to the same cell replaces the earlier
    /// one.
    /// </summary>
    private static Dictionary<int, Client_request_terrain> tmpDic = new Dictionary<int, Client_request_terrain>();

    public static Client_request_terrain_info cacheTerrainChange = new Client_request_terrain_info();

    public static void SetTerrainCache(Client_request_terrain _infos)
    {
        if (tmpDic.ContainsKey((int)_infos.grid))
        {
            tmpDic[(int)_infos.grid] = _infos;
        }
        else
        {
            tmpDic.Add((int)_infos.grid, _infos);
        }
    }

    public static void RemoveTerrainCache(int _grid)
    {
        if (tmpDic.ContainsKey(_grid))
        {
            tmpDic.Remove(_grid);
        }
    }

    public static void ClearTerrainCache()
    {
        // This is the only place terrain_list is emptied.
        cacheTerrainChange.terrain_list.Clear();
        tmpDic.Clear();
    }

    public static void SaveTerrain()
    {
        foreach (var kv in tmpDic)
        {
            // Entries are added to the outgoing list, which SaveTerrain does not clear, so entries
            // from earlier saves are sent again until ClearTerrainCache runs.
            cacheTerrainChange.terrain_list.Add(kv.Value);
            GameData.gridItemInfo[kv.Key].SetTerrainType((int)kv.Value.terrain_type);
            GameData.gridItemInfo[kv.Key].SetTerrainAttribute((int)kv.Value.unlock_type);
        }

        tmpDic.Clear();
        
        if (cacheTerrainChange.terrain_list.Count > 0)
        {
            // Nothing is sent while the list is empty.
            NetMgr.Instance.Send((ushort)MainClientOpcodes.CMSG_REQUEST_CHANGE_TERRAIN, cacheTerrainChange);
        }
    }

    public static Vector3 GetGridPosById(int gridId)
    {
        // Decodes the id, e.g. 30005 gives column 5 and row 3.
        int x = gridId % 10000;
        int y = gridId / 10000;

        float pos_x = (x - 1) * GameData.grid_W_half;//除以2
        float pos_y = (y - 1) * GameData.grid_H;

        // When x % 2 is not above Define.b_false, the cell is shifted by half a row, staggering
        // alternate columns.
        if (x % 2 <= Define.b_false)
        {
            pos_y = y * GameData.grid_H - GameData.grid_H_half;
        }
        else { }
        return new Vector3(pos_x, pos_y, 0);
    }

    public static int GetGridIdByPos(Vector3 pos)
    {
        // Floors into half-width and half-height cells, then moves to 1-based indices.
        var grid_x = Mathf.FloorToInt(pos.x / GameData.grid_W_half);
        var grid_y = Mathf.FloorToInt(pos.y / GameData.grid_H_half);

        grid_x++;
        grid_y++;

        int rel1_ID = 0;
        int rel2_ID = 0;

        // Picks two candidate cells in adjacent columns grid_x and grid_x + 1, with rows chosen by
        // the parity of both indices.
        if (grid_x % 2 <= Define.b_false)
        {
            if (grid_y % 2 <= Define.b_false)
            {
                rel1_ID = grid_y / 2;
                rel2_ID = grid_y / 2 + 1;

                rel1_ID *= 10000;
                rel1_ID += grid_x;

                rel2_ID *= 10000;
                rel2_ID += grid_x + 1;
            }
            else
            {
                rel1_ID = grid_y / 2 + 1;
                rel2_ID = grid_y / 2 + 1;

                rel1_ID *= 10000;
                rel1_ID += grid_x;

                rel2_ID *= 10000;
                rel2_ID += grid_x + 1;
            }
        }
        else
        {
            if (grid_y % 2 <= Define.b_false)
            {
                rel1_ID = grid_y / 2 + 1;
                rel2_ID = grid_y / 2;

                rel1_ID *= 10000;
                rel1_ID += grid_x;

                rel2_ID *= 10000;
                rel2_ID += grid_x + 1;
            }
            else
            {
                rel1_ID = grid_y / 2 + 1;
                rel2_ID = grid_y / 2 + 1;

                rel1_ID *= 10000;
                rel1_ID += grid_x;

                rel2_ID *= 10000;
                rel2_ID += grid_x + 1;
            }
        }
        // Returns the candidate with the nearer center; a tie goes to the first.
        if (Vector3.Distance(pos, GetGridPosById(rel1_ID)) > Vector3.Distance(pos, GetGridPosById(rel2_ID)))
        {
            return rel2_ID;
        }

        return rel1_ID;
    }
}
