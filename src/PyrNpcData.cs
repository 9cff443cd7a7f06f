using UnityEngine;
using System;

public class PyrNpcData  {
    /// <summary>
    /// The event_ index change.
    /// </summary>
    public Action<PyrNpcData> Event_IndexChange;
    /// <summary>
    /// The event_ postion change.
    /// </summary>
    public Action<PyrNpcData> Event_PostionChange;

    private PyrPlayer choiceNpcIndex;
    private IntPostion npcPostion;

    /// <summary>
    /// Initializes a new instance of the <see cref="PyrNpcData"/> class.
    /// </summary>
    public PyrNpcData()
    {
        // New data starts on the first player skeleton.
        choiceNpcIndex = PyrPlayer.Player_One;
    }
    /// <summary>
    /// Gets or sets the choice npc index.
    /// </summary>
    /// <value>The choice npc index.</value>
    public PyrPlayer ChoiceNpcIndex
    {
        get
        {
            return choiceNpcIndex;
        }
        // Setting the index always raises the event, even when the value is unchanged.
        set
        {
            choiceNpcIndex = value;
            if(Event_IndexChange != null)
            {
                Event_IndexChange(this);
            }
        }
    }
    /// <summary>
    /// Gets or sets the npc postion.
    /// </summary>
    /// <value>The npc postion.</value>
    public IntPostion NpcPostion
    {
        get
        {
            return npcPostion;
        }
        // Setting the position always raises the event, even when the value is unchanged.
        set
        {
            npcPostion = value;
            if(Event_PostionChange != null)
            {
                Event_PostionChange(this);
            }
        }
    }
}
