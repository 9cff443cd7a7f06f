/*
 * Unity component that starts the TalkingData session in Start and ends it on destroy.
 */
using UnityEngine;

public class Uniyt3DSDK : MonoBehaviour
{
    void Start()
    {
        TDGAModel.TaklingDataInit();
    }

    void OnDestroy()
    {
        TalkingDataGA.OnEnd();
    }

    void Awake()
    {

    }

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }
}
