/*
 * Pools TerrainPool instances in a list under this object, which Start moves to (-5, -5, -5) and
 * fills with count instances. The static instance is set in Start, not Awake, so it is null for
 * code that runs earlier.
 */
using System.Collections.Generic;
using UnityEngine;

public class TerrainItemPool : MonoBehaviour
{
    public static TerrainItemPool instance;


    List<TerrainPool> terrainPool;
    public TerrainPool prefab;
    Transform panter;

    public int count;
    // Use this for initialization
    void Start()
    {
        instance = this;
        panter = transform;
        panter.position = new Vector3(-5, -5, -5);
        terrainPool = new List<TerrainPool>();
        for (int i = 0; i < count ;i++)
        {
            TerrainPool go = Instantiate(prefab) as TerrainPool;
            go.OnCreate();
            DesGo(go);
        }
    }

    public TerrainPool GetGo()
    {
        // Takes from the list only while more than one remains, so the last stocked item is never
        // handed out and a new one is instantiated instead.
        if (terrainPool.Count > 1)
        {
            // Served items stay children of the container until the caller moves them.
            TerrainPool go = terrainPool[0];
            terrainPool.RemoveAt(0);
            return go;
        }
        else
        {
            TerrainPool go = Instantiate(prefab) as TerrainPool;
            go.OnCreate();
            return go;
        }
    }

    public void DesGo(TerrainPool _terrain)
    {
        // Items are neither deactivated nor checked for duplicates; they are only parked at the
        // container's position.
        _terrain.cacheTransform.SetParent(panter);
        _terrain.cacheTransform.localPosition = Vector3.zero;
        terrainPool.Add(_terrain);
    }
}
