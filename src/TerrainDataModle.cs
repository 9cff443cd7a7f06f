/*
 * Holds one cell's sprite-name list string and x-scale list string together as a single value.
 */
using UnityEngine;

public struct TerrainDataModle 
{
public string TerrainSpriteList;
public string TerrainSpriteScalXList;
public TerrainDataModle(string sprite,string scal)
{
    TerrainSpriteScalXList = scal;
    TerrainSpriteList = sprite;

}

}
