/*
 * Saves and restores a snapshot of the pyramid map as one JSON file, PyramidCacheData.Json under
 * persistentDataPath. MergerJson writes the NPC choice and position, the terrain cells, the
 * obstacle cells and the other blocks with LitJson's JsonWriter, then hands the text to
 * SaveJsonString. GetJsonCaches reads the file back and, through ToPyramidModel, replaces the
 * static lists in PyramidDefinitionModel before returning the raw text. IsExitCache only checks
 * that the file exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class PyramidJsonCache
{
    /// <summary>
    /// This is set to true only after ToPyramidModel has rebuilt every section; an exception while
    /// parsing leaves it unchanged.
    /// </summary>
    public static bool isReadCache = false;
    /// <summary>
    /// 缓存保存
    /// </summary>
    /// <param name="npsData"></param>
    /// <param name="selfTerrainData"></param>
    /// <param name="obstacleBlockData"></param>
    /// <param name="otherData"></param>
    public static void MergerJson(PyrNpcData npsData, List<TerrainBlockData> selfTerrainData, List<ObstacleBlockData> obstacleBlockData, List<BasicBlockData> otherData)
    {
        StringBuilder sb = new StringBuilder();
        LitJson.JsonWriter jw = new LitJson.JsonWriter(sb);
        // The resulting shape is
        // {"npcData":[...],"terrainData":[...],"obstacleBlockData":[...],"otherData":[...]}; these
        // property names must match the keys ToPyramidModel reads.
        jw.WriteObjectStart();
        jw.WritePropertyName("npcData");
        // The single NPC is wrapped in a one-element array, which the reader walks like the other
        // sections.
        jw.WriteArrayStart();
        jw.WriteObjectStart();
        jw.WritePropertyName("choiceNpc");
        jw.Write((int)npsData.ChoiceNpcIndex);
        jw.WritePropertyName("intPostion");
        // Positions are stored as IntPostion.ToString() text, and ToPyramidModel splits that text
        // on ',' into two ints, so it must read like "3,4".
        jw.Write(npsData.NpcPostion.ToString());
        jw.WriteObjectEnd();
        jw.WriteArrayEnd();

        jw.WritePropertyName("terrainData");
        jw.WriteArrayStart();
        for (int i = 0; i < selfTerrainData.Count; i++)
        {
            jw.WriteObjectStart();
            jw.WritePropertyName("objectType");
            // Enums are written as ints and cast back on load, so reordering enum members changes
            // what an existing cache means.
            jw.Write((int)selfTerrainData[i].SelfType);
            jw.WritePropertyName("postion");
            jw.Write(selfTerrainData[i].SelfPostion.ToString());
            jw.WritePropertyName("pictureCode");
            jw.Write(selfTerrainData[i].PictureCode);
            jw.WritePropertyName("spriteIndex");
            jw.Write(selfTerrainData[i].SpriteIndex);
            jw.WriteObjectEnd();
        }
        jw.WriteArrayEnd();
        jw.WritePropertyName("obstacleBlockData");
        jw.WriteArrayStart();
        for (int i = 0; i < obstacleBlockData.Count; i++)
        {
            jw.WriteObjectStart();
            jw.WritePropertyName("postion");
            jw.Write(obstacleBlockData[i].Postion.ToString());
            jw.WritePropertyName("life");
            jw.Write(obstacleBlockData[i].Life);
            jw.WriteObjectEnd();
        }

        jw.WriteArrayEnd();
        jw.WritePropertyName("otherData");
        jw.WriteArrayStart();
        // otherData also carries the object iD and the BlockType as an int, and ToPyramidModel
        // restores both.
        for (int i = 0; i < otherData.Count; i++)
        {
            jw.WriteObjectStart();
            jw.WritePropertyName("postion");
            jw.Write(otherData[i].postion.ToString());
            jw.WritePropertyName("objectId");
            jw.Write(otherData[i].pyramidObjectID);
            jw.WritePropertyName("objectType");
            jw.Write((int)otherData[i].type);
            jw.WritePropertyName("life");
            jw.Write(otherData[i].Life);
            jw.WriteObjectEnd();
        }

        jw.WriteArrayEnd();
        jw.WriteObjectEnd();
        Debug.Log(sb.ToString());
        SaveJsonString(sb.ToString());
    }
    public static void SaveJsonString(string JsonString)
    {
        Debug.Log(Application.persistentDataPath);
        // The same path is rebuilt in GetJsonCaches and IsExitCache, so all three must agree.
        FileInfo t = new FileInfo(Application.persistentDataPath + "/PyramidCacheData.Json");

        // CreateText overwrites any existing cache, so only the latest snapshot is kept.
        StreamWriter sw = t.CreateText();

        sw.Write(JsonString);
        sw.Close();
        sw.Dispose();
    }
    /// <summary>
    /// 获取缓存
    /// </summary>
    /// <returns></returns>
    public static string GetJsonCaches()
    {
        Log.Debug(Application.persistentDataPath);
        FileInfo t = new FileInfo(Application.persistentDataPath + "/PyramidCacheData.Json");
        if (!t.Exists)
        {
            // When there is no file the method returns null and leaves PyramidDefinitionModel
            // untouched.
            return null;
        }
        StreamReader s = new StreamReader(Application.persistentDataPath + "/PyramidCacheData.Json");
        string line = s.ReadToEnd();
        s.Close();
        s.Dispose();
        //解析缓存文件。
        LitJson.JsonData jd = LitJson.JsonMapper.ToObject(line.ToString());
        // Malformed JSON makes ToObject throw before any list is replaced; this call then fills
        // the model as a side effect of reading.
        ToPyramidModel(jd);
        return line;
    }
    /// <summary>
    /// 检查是否有缓存
    /// </summary>
    /// <returns></returns>
    public static bool IsExitCache()
    {
        // Only existence is checked, so an empty or corrupt file still returns true.
        Log.Debug(Application.persistentDataPath);
        FileInfo t = new FileInfo(Application.persistentDataPath + "/PyramidCacheData.Json");
        if (!t.Exists)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// 转换缓存。
    /// </summary>
    /// <param name="jd"></param>
    public static void ToPyramidModel(LitJson.JsonData jd)
    {
        // JsonData is cast to IDictionary to test for a key. Each section is rebuilt into a fresh
        // list, and a missing key gives an empty list, so data from an earlier load never
        // survives.
        if (((IDictionary)jd).Contains("terrainData"))
        {
            var terrainData = jd["terrainData"];
            PyramidDefinitionModel.selfTerrainData = new List<TerrainBlockData>();
            var d1 = PyramidDefinitionModel.selfTerrainData;
            for (int i = 0; i < terrainData.Count; i++)
            {
                TerrainBlockData data = new TerrainBlockData();
                data.SelfType = (BackgroundBlockType)(int)terrainData[i]["objectType"];
                string Selfpostion = terrainData[i]["postion"].ToString();
                string[] po = Selfpostion.Split(',');
                // "3,4" splits into x 3 and y 4; fewer than two parts or non-numeric text throws.
                data.SelfPostion = new IntPostion(int.Parse(po[0]), int.Parse(po[1]));
                data.PictureCode = (int)terrainData[i]["pictureCode"];
                data.SpriteIndex = (int)terrainData[i]["spriteIndex"];
                d1.Add(data);
            }
        }
        else
        {
            PyramidDefinitionModel.selfTerrainData = new List<TerrainBlockData>();
        }
        if (((IDictionary)jd).Contains("obstacleBlockData"))
        {
            var obstacleData = jd["obstacleBlockData"];
            PyramidDefinitionModel.selfObstacleData = new List<ObstacleBlockData>();
            var d2 = PyramidDefinitionModel.selfObstacleData;
            for (int i = 0; i < obstacleData.Count; i++)
            {
                ObstacleBlockData data = new ObstacleBlockData();
                string Selfpostion = obstacleData[i]["postion"].ToString();
                string[] po = Selfpostion.Split(',');
                data.Postion = new IntPostion(int.Parse(po[0]), int.Parse(po[1]));
                data.Life = (int)obstacleData[i]["life"];
                d2.Add(data);
            }
        }
        else
        {
            PyramidDefinitionModel.selfObstacleData = new List<ObstacleBlockData>();
        }
        if (((IDictionary)jd).Contains("otherData"))
        {
            var otherData = jd["otherData"];
            PyramidDefinitionModel.selfSpecialData = new List<BasicBlockData>();
            var d3 = PyramidDefinitionModel.selfSpecialData;
            for (int i = 0; i < otherData.Count; i++)
            {
                BasicBlockData data = new BasicBlockData();
                string Selfpostion = otherData[i]["postion"].ToString();
                string[] po = Selfpostion.Split(',');
                data.postion = new IntPostion(int.Parse(po[0]), int.Parse(po[1]));
                data.Life = (int)otherData[i]["life"];
                data.pyramidObjectID = (int)otherData[i]["objectId"];
                data.type = (BlockType)(int)otherData[i]["objectType"];
                d3.Add(data);
            }
        }
        else
        {
            PyramidDefinitionModel.selfSpecialData = new List<BasicBlockData>();
        }
        // Each npcData element overwrites the same selfNpc, so with several entries the last one
        // wins; MergerJson writes exactly one.
        if (((IDictionary)jd).Contains("npcData"))
        {
            PyramidDefinitionModel.selfNpc = new PyrNpcData();
            var otherData = jd["npcData"];
            for (int i = 0; i < otherData.Count; i++)
            {
                string Selfpostion = otherData[i]["intPostion"].ToString();
                string[] po = Selfpostion.Split(',');
                PyramidDefinitionModel.selfNpc.NpcPostion = new IntPostion(int.Parse(po[0]), int.Parse(po[1]));
                PyramidDefinitionModel.selfNpc.ChoiceNpcIndex = (PyrPlayer)(int)otherData[i]["choiceNpc"];
            }
        }
        else
        {
            PyramidDefinitionModel.selfNpc = new PyrNpcData();
        }
        isReadCache = true;
    }
}
