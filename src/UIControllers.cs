using UnityEngine;

// Screens the scripts open only by type (typeof / GetUI<T>); their prefabs carry no behaviour of their own here.

/// <summary>Livestock farm screen (prefab "PanelFarmUICtrl").</summary>
public class FarmUICtrl : UGUIUIBase
{
    public GameObject skipImagePanel;
}

/// <summary>Port of entry screen (prefab "PortOfEntryUI").</summary>
public class PortOfEntryUI : UGUIUIBase
{
}
