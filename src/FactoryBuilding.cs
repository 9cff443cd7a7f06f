/*
 * A factory building component with an empty Awake and no other members.
 */
using Spine.Unity;
using UnityEngine;

public class FactoryBuilding : MonoBehaviour
{
    void Awake()
    {
        
    }
}
