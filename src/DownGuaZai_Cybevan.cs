/*
 * Holds one ProductionItem reference set in the scene and has no behavior of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class DownGuaZai_Cybevan : MonoBehaviour
{
    public ProductionItem One;
 
}
