/*
 * Runs the mining toolbar with three tool buttons: shovel, explosive bucket and remote bomb. A
 * press is accepted only while GameTerrain is in Normal mode and no tool is selected; it sets
 * Type, raises Event_GameStateChangeToKill and gives the prop tip its icon. A release is accepted
 * only while the terrain is in SkillUse and Type still holds that same tool; it raises
 * Event_LiftOperation and clears Type. The Type setter shows or hides the prop tip, and Update
 * makes the tip follow the pointer while a tool is in use.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

/// <summary>
/// UI.
/// </summary>
public class MiningGameUICtrl : UGUIUIBase
{
    /// <summary>
    /// The instance.
    /// </summary>
    public static MiningGameUICtrl instance;

    /// <summary>
    /// The progress level display text.
    /// </summary>
    public Text progressLevelDisplayText;

    /// <summary>
    /// The close button.
    /// </summary>
    public Button closeButton;

    /// <summary>
    /// The rand button.
    /// </summary>
    public Button randButton;

    /// <summary>
    /// The fragment quantity text.
    /// </summary>
    public Text fragmentQuantityText;

    /// <summary>
    /// The help button.
    /// </summary>
    public Button helpButton;

    /// <summary>
    /// The shovel button.
    /// </summary>
    public Button shovelButton;

    /// <summary>
    /// The shovel text.
    /// </summary>
    public Text shovelText;

    /// <summary>
    /// The explosive bucket.
    /// </summary>
    public Button explosiveBucketButton;

    /// <summary>
    /// The explosive bucket text.
    /// </summary>
    public Text explosiveBucketText;

    /// <summary>
    /// The remote bomb.
    /// </summary>
    public Button remoteBombButton;

    /// <summary>
    /// The remote bomb text.
    /// </summary>
    public Text remoteBombText;

    /// <summary>
    /// The self animation.
    /// </summary>
    public UIAppearAnimation selfAnimation;

    /// <summary>
    /// The self terrain.
    /// </summary>
    public GameTerrain selfTerrain;

    /// <summary>
    /// The prop tip.
    /// </summary>
    public PropIconTip propTip;
    
    /// <summary>
    /// Raised by a press handler with the newly chosen tool, and only when the press is accepted;
    /// each call is null-checked, so there may be no subscribers.
    /// </summary>
    public static Action<MiningGameType> Event_GameStateChangeToKill;
    
    /// <summary>
    /// Raised before Type is reset to None, so subscribers receive the tool being released rather
    /// than None.
    /// </summary>
    public static Action<MiningGameType> Event_LiftOperation;

    /// <summary>
    /// The type.
    /// </summary>
    MiningGameType type = MiningGameType.None;

    /// <summary>
    /// Awake stores the static instance and wires both press and release for every tool button. The
    /// assignments use =, so they replace any earlier handler instead of adding one, and OnCreate
    /// can set the same press handlers again without doubling them.
    /// </summary>
    public void Awake()
    {
        instance = this;
        EventTriggerListener.Get(shovelButton.gameObject).onDown = shovelButtonDown;
        EventTriggerListener.Get(shovelButton.gameObject).onUp = shovelButtonUp;
        EventTriggerListener.Get(explosiveBucketButton.gameObject).onDown = ExplosiveBucketButtonDown;
        EventTriggerListener.Get(explosiveBucketButton.gameObject).onUp = ExplosiveBucketButtonUp;
        EventTriggerListener.Get(remoteBombButton.gameObject).onDown = RemoteBombButtonDown;
        EventTriggerListener.Get(remoteBombButton.gameObject).onUp = RemoteBombButtonUp;
    }

    /// <summary>
    /// After this runs, each button uses its own per-tool press handler, and release keeps the
    /// per-tool handlers set in Awake.
    /// </summary>
    protected override void OnCreate()
    {
        closeButton.onClick.AddListener(OnCloseButtonClick);
        randButton.onClick.AddListener(OnRandButtonClick);
        helpButton.onClick.AddListener(OnHelpButtonClick);
        EventTriggerListener.Get(shovelButton.gameObject).onDown = shovelButtonDown;
        EventTriggerListener.Get(explosiveBucketButton.gameObject).onDown = ExplosiveBucketButtonDown;
        EventTriggerListener.Get(remoteBombButton.gameObject).onDown = RemoteBombButtonDown;
    }

    protected override void OnShow(object param1)
    {
        // These texts are fixed literals written on every show, not values read from game data.
        progressLevelDisplayText.text = "level  10    (1/3)";
        fragmentQuantityText.text = "100";
        shovelText.text = "9999";
        explosiveBucketText.text = "9999";
        remoteBombText.text = "9999";
    }

    protected override void OnUGUIComponentInit(FindComponent com)
    {

    }

    /// <summary>
    /// A new empty list is built on every read.
    /// </summary>
    protected override List<string> FindNames
    {
        get
        { 
            return new List<string>();
        }
    }

    /// <summary>
    /// The setter runs its show/hide step even when the value is unchanged, and it does not set
    /// propTip.Type. Each press handler does that afterwards, once the tip is already visible.
    /// </summary>
    public MiningGameType Type {
        get {
            return type;
        }
        set {
            type = value;
            if(Type == MiningGameType.None)
            {
                propTip.gameObject.SetActive(false);
            }
            else
            {
                propTip.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// The tip moves only while the terrain reports SkillUse and a tool is selected; otherwise it
    /// stays where it last was.
    /// </summary>
    public void Update()
    {
        if (GameTerrain.instance.action_Type == MiningOperatingType.SkillUse && Type != MiningGameType.None)
        {
            propTip.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Input.mousePosition has z of 0, so the converted point keeps a depth taken from the
            // camera; forcing z to 0 puts the tip on the world z = 0 plane.
            propTip.transform.position = new Vector3(propTip.transform.position.x, propTip.transform.position.y, 0);
        }
    }

    public void OnCloseButtonClick()
    {
               
    }

    public void OnRandButtonClick()
    {
        
    }

    public void OnHelpButtonClick()
    {
        
    }

    /// <summary>
    /// Both conditions must hold, so a second tool press is ignored while one is selected. Order
    /// matters: Type is set first, which shows the tip, then the event fires with the new tool,
    /// then the icon is chosen. Nothing in this class sets action_Type to SkillUse, which the
    /// release handler requires.
    /// </summary>
    public void shovelButtonDown(GameObject one)
    {
        if(GameTerrain.instance.action_Type == MiningOperatingType.Normal && Type == MiningGameType.None)
        {
            Type = MiningGameType.Shovel;
            if (Event_GameStateChangeToKill != null)
            {
                Event_GameStateChangeToKill(Type);
            }
            propTip.Type = Type;
        }
               
    }

    /// <summary>
    /// If action_Type is not SkillUse at release, or Type holds another tool, nothing changes and
    /// Type keeps its value.
    /// </summary>
    public void shovelButtonUp(GameObject one)
    {
        if (GameTerrain.instance.action_Type == MiningOperatingType.SkillUse && Type == MiningGameType.Shovel)
        {
            if (Event_LiftOperation != null)
            {
                Event_LiftOperation(Type);
            }
            Type = MiningGameType.None;
        }
    }

    /// <summary>
    /// Same gate and order as the shovel press, choosing ExplosiveBucket.
    /// </summary>
    public void ExplosiveBucketButtonDown(GameObject one)
    {
        if (GameTerrain.instance.action_Type == MiningOperatingType.Normal && Type == MiningGameType.None)
        {
            Type = MiningGameType.ExplosiveBucket;
            if (Event_GameStateChangeToKill != null)
            {
                Event_GameStateChangeToKill(Type);
            }
            propTip.Type = Type;
        }
        
    }

    /// <summary>
    /// Acts only when Type is still ExplosiveBucket, so releasing this button cannot clear another
    /// tool.
    /// </summary>
    public void ExplosiveBucketButtonUp(GameObject one)
    {
        if (GameTerrain.instance.action_Type == MiningOperatingType.SkillUse && Type == MiningGameType.ExplosiveBucket)
        {
            if (Event_LiftOperation != null)
            {
                Event_LiftOperation(Type);
            }
            Type = MiningGameType.None;
        }
    }

    /// <summary>
    /// Same gate and order as the other presses, choosing RemoteBomb.
    /// </summary>
    public void RemoteBombButtonDown(GameObject one)
    {
        if (GameTerrain.instance.action_Type == MiningOperatingType.Normal && Type == MiningGameType.None)
        {
            Type = MiningGameType.RemoteBomb;
            if (Event_GameStateChangeToKill != null)
            {
                Event_GameStateChangeToKill(Type);
            }
            propTip.Type = Type;
        }
        
    }

    /// <summary>
    /// Acts only when Type is still RemoteBomb and the terrain reports SkillUse.
    /// </summary>
    public void RemoteBombButtonUp(GameObject one)
    {
        if (GameTerrain.instance.action_Type == MiningOperatingType.SkillUse && Type == MiningGameType.RemoteBomb)
        {
            if (Event_LiftOperation != null)
            {
                Event_LiftOperation(Type);
            }
            Type = MiningGameType.None;
        }
    }

}
