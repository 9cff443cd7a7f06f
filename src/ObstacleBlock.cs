using UnityEngine;
using System;
using UnityEngine.UI;


public class ObstacleBlock : MonoBehaviour
{
    /// <summary>
    /// The event_ data changed.
    /// </summary>
    public Action<ObstacleBlock> Event_DataChanged;
    /// <summary>
    /// The block image.
    /// </summary>
    public Image blockImage;

    /// <summary>
    /// The self data.
    /// </summary>
    ObstacleBlockData selfData;

    /// <summary>
    /// Gets or sets the self data.
    /// </summary>
    /// <value>The self data.</value>
    public ObstacleBlockData SelfData
    {
        get
        {
            return selfData;
        }
        // Unhooks from the old data before hooking the new so one block never listens to two data
        // objects.
        set
        {
            if (selfData != null)
            {
                selfData.Event_LifeChanged -= Event_LifeChanged;
            }
            selfData = value;
            if (selfData != null)
            {
                selfData.Event_LifeChanged += Event_LifeChanged;
            }
        }
    }

    /// <summary>
    /// Events the life changed.
    /// </summary>
    /// <param name="one">One.</param>
    public void Event_LifeChanged(ObstacleBlockData one)
    {
        // At zero life the data leaves the shared obstacle list and the block is destroyed; the
        // sprite is still set below during this frame.
        if (one.Life == 0)
        {
            PyramidDefinitionModel.selfObstacleData.Remove(one);
            Destroy(gameObject);
        }
        // Sprite name is built from the fixed prefix and the life value, e.g. life 2 gives
        // "3001-2".
        blockImage.sprite = ComUtil.GetPyramidSprite(3001.ToString() + "-" + one.Life.ToString());
    }
}
