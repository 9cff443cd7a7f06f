/*
 * Renders one ground cell of the grid as a base image plus an optional decoration image. Assigning
 * BlockData subscribes the cell to that data's four change events, so each later property write on
 * the data updates the images. Position sets the checkerboard depth, type picks stone or grass,
 * PictureCode toggles and rotates the decoration, and SpriteIndex chooses its sprite. InitSelfData
 * and changeModificationPavement write those properties in an order the handlers depend on.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 地面格子
/// </summary>
public class TerrainBlock : MonoBehaviour
{
  
    public Image terrainSprite;
    public Image modificationSprite;
    //自己的数据
    private TerrainBlockData blockData;
    /// <summary>
    /// 格子所属深度。。
    /// </summary>
    public PavementDepthType pavementDepth;
    /// <summary>
    /// 自己的数据
    /// </summary>
    public TerrainBlockData BlockData
    {
        get { return blockData; }
        set
        {
            // Handlers move from the old data to the new one so a reused cell reacts only to its
            // current data; null is allowed and leaves the cell unsubscribed.
            if (blockData != null)
            {
                blockData.Event_PictureCodeChanged -= blockData_Event_PictureCodeChanged;
                blockData.Event_SelfPostionChanged -= blockData_Event_SelfPostionChanged;
                blockData.Event_SelfTypeChanged -= blockData_Event_SelfTypeChanged;
                blockData.Event_SpriteIndexChanged -= blockData_Event_SpriteIndexChanged;
            }
            blockData = value;
            if (blockData != null)
            {
                blockData.Event_PictureCodeChanged += blockData_Event_PictureCodeChanged;
                blockData.Event_SelfPostionChanged += blockData_Event_SelfPostionChanged;
                blockData.Event_SelfTypeChanged += blockData_Event_SelfTypeChanged;
                blockData.Event_SpriteIndexChanged += blockData_Event_SpriteIndexChanged;
            }
        }
    }
    /// <summary>
    /// 创建的时候确定的初始化数据
    /// </summary>
    /// <param name="Postion"></param>
    /// <param name="type"></param>
    public void InitSelfData(IntPostion Postion, BackgroundBlockType type)
    {
        // BlockData must be set first. SelfPostion is written before SelfType because the position
        // event sets pavementDepth, which the type event then reads to choose the grass sprite.
        blockData.SelfPostion = Postion;
        blockData.SelfType = type;
        this.transform.localScale = Vector2.one;
        this.transform.localPosition = Vector3.zero;
        //设置UI坐标
        int key = Postion.x * 1000 + Postion.y;
        this.GetComponent<RectTransform>().sizeDelta = new Vector2(GameTerrain.MIN_W, GameTerrain.MIN_H);
        // Cells are laid out on a MIN_W by MIN_H grid, so (3,4) is anchored at (3*MIN_W, 4*MIN_H).
        this.GetComponent<RectTransform>().anchoredPosition = new Vector2(Postion.x * GameTerrain.MIN_W, Postion.y * GameTerrain.MIN_H);

    }
    /// <summary>
    /// 改变地面修饰的样式
    /// </summary>
    /// <param name="pictureCode"></param>
    public void changeModificationPavement(int pictureCode)
    {
        // Writing PictureCode first fires its event, which enables and rotates the decoration, so
        // the later SpriteIndex write finds a non-zero code and assigns the sprite.
        blockData.PictureCode = pictureCode;
        //如果等于0，表示不存在修饰。
        if (pictureCode == 0)
        {
            modificationSprite.enabled = false;
        }
        else
        {
            modificationSprite.enabled = true;
            int key = GameTerrain.GetKeyValue(blockData.SelfPostion.x, blockData.SelfPostion.y);
            int mount = PyramidDefinitionModel.bothPavementSprite[pictureCode].bothSprite.Count;
            int mountIndex = mount / 2;//获取当前总数的一半来区分深浅路面
            // Sprites alternate by depth. With 6 sprites, Range(0,3) gives 0 to 2, so a depth
            // value of 0 yields index 0, 2 or 4 and a value of 1 yields 1, 3 or 5.
            int SpriteIndex = (int)pavementDepth + UnityEngine.Random.Range(0, mountIndex) * 2;
            blockData.SpriteIndex = SpriteIndex;
        }


    }
    /// <summary>
    /// type1:位置修改，根据坐标确定格子深浅。
    /// </summary>
    /// <param name="selfData"></param>
    public void blockData_Event_SelfPostionChanged(TerrainBlockData selfData)
    {
        // The depth follows a checkerboard: (2,3) sums to 5, which is odd, so it is shallow, while
        // (2,4) is Deep.
        if ((selfData.SelfPostion.x + selfData.SelfPostion.y) % 2 == 0)
        {
            pavementDepth = PavementDepthType.Deep;
        }
        else
        {
            pavementDepth = PavementDepthType.shallow;
        }
    }

    /// <summary>
    /// type2:路面还是石头
    /// </summary>
    /// <param name="selfData"></param>
    public void blockData_Event_SelfTypeChanged(TerrainBlockData selfData)
    {
        if (selfData.SelfType == BackgroundBlockType.Stone)
        {
            terrainSprite.sprite = ComUtil.GetPyramidSprite("dirt");
        }
        else
        {
            if ((int)pavementDepth == 0)
            {
                terrainSprite.sprite = ComUtil.GetPyramidSprite("grass-2");
            }
            else
            {
                terrainSprite.sprite = ComUtil.GetPyramidSprite("grass-1");
            }
        }
    }
    /// <summary>
    /// type3:改变路面修饰
    /// </summary>
    /// <param name="selfData"></param>
    public void blockData_Event_PictureCodeChanged(TerrainBlockData selfData)
    {
        if (selfData.PictureCode != 0)
        {
            modificationSprite.enabled = true;
            // A decorated cell shows the dirt base whatever its type.
            terrainSprite.sprite = ComUtil.GetPyramidSprite("dirt");
            modificationSprite.transform.rotation = Quaternion.Euler(new Vector3(0, 0, PyramidDefinitionModel.bothPavementSprite[selfData.PictureCode].rotationAngle));
        }
        else
        {
            modificationSprite.enabled = false;
        }
    }
    /// <summary>
    /// type4:改变路面修饰的图片
    /// </summary>
    /// <param name="selfData"></param>
    public void blockData_Event_SpriteIndexChanged(TerrainBlockData selfData)
    {
        if (selfData.PictureCode != 0)
        {
            // SpriteIndex must be a valid index into that code's sprite list.
            modificationSprite.sprite = PyramidDefinitionModel.bothPavementSprite[selfData.PictureCode].bothSprite[selfData.SpriteIndex];
        }
    }
}
