/*
 * Tracks application pause and focus callbacks with two flags, and on every pause first writes the
 * pyramid NPC, terrain, obstacle and special data from PyramidDefinitionModel into
 * PyramidJsonCache when isReadCache is set; OnEnable resets both flags.
 */
using UnityEngine;

public class MiningGameMode : MonoBehaviour
{
    bool isPause = false;
    bool isFocus = false;
    public MiningGameMode()
    {
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
        isPause = false;
        isFocus = false;
    }

    /// <summary>
    /// The merge runs before the flag logic on every pause; a pause arriving while isPause is still
    /// set also raises isFocus.
    /// </summary>
    void OnApplicationPause()
    {
        if (PyramidJsonCache.isReadCache)
        {
            PyramidJsonCache.MergerJson(PyramidDefinitionModel.selfNpc, PyramidDefinitionModel.selfTerrainData, PyramidDefinitionModel.selfObstacleData, PyramidDefinitionModel.selfSpecialData);
        }
        Debug.Log("OnApplicationPause  "+isPause+"  "+isFocus);
        if (isPause)
        {
            isFocus = true;
        }
        isPause = true;
    }

    /// <summary>
    /// Trace: pause sets isPause; the next focus sets isFocus; a further focus clears both.
    /// </summary>
    void OnApplicationFocus()
    {
        Debug.Log("OnApplicationFocus  " + isPause + "  " + isFocus);
        if (isFocus)
        {
            isPause = false;
            isFocus = false;
        }
        if (isPause)
        {
            isFocus = true;
        }
    }
}
