/*
 * Loads a UI scene additively at start and polls each frame until every queued load is done. It
 * then moves the children of any duplicate object named like UIRootObj under UIRootObj, and
 * destroys the duplicate. Progress is exposed through static counters and flags that read the
 * singleton set in Awake, so they need Awake to have run first. Static Action events announce load
 * progress, load completion and merge completion.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class SceneMgr : MonoBehaviour
{
    public static SceneMgr instance;

    public GameObject UIRootObj;

    bool sceneLoaded;
    bool sceneMerged;

    int totalLoadedSceneCount;
    int currentLoadedSceneCount;

    int totalMergedSceneCount;
    int currentMergedSceneCount;

    /// <summary>
    /// Every queued load stays here, and IsAllSceneLoaded rescans all of them on each Update until
    /// they are done.
    /// </summary>
    List<AsyncOperation> loadingPool = new List<AsyncOperation>();

    public static SceneMgr Instance
    {
        get { return instance; }
    }
    public static int TotalLoadedSceneCount
    {
        get { return instance.totalLoadedSceneCount; }
    }

    public static int TotalMergedSceneCount
    {
        get { return instance.totalMergedSceneCount; }
    }

    public static int CurrentLoadedSceneCount
    {
        get { return instance.currentLoadedSceneCount; }
    }

    public static int CurrentMergedSceneCount
    {
        get { return instance.currentMergedSceneCount; }
    }

    public static bool SceneMerged
    {
        get { return instance.sceneMerged; }
    }

    protected void Awake()
    {
        instance = this;
    }

    protected void Start()
    {
        LoadScenes();
    }

    protected void Update()
    {
        // sceneLoaded latches, so the finish event and the merge coroutine start only once. Until
        // then, each frame's check also refreshes currentLoadedSceneCount.
        if (!sceneLoaded && IsAllSceneLoaded())
        {
            sceneLoaded = true;
            Event_ScenesLoadFinish();
            StartCoroutine(MergeScenes());
        }
    }

    #region 触发器事件

    /// <summary>
    /// Each event defaults to an empty lambda, so it can be invoked with no null check and
    /// subscribers add with +=.
    /// </summary>
    public static System.Action Event_ScenesLoadFinish = () => { };
    public static System.Action Event_ScenesMergeFinish = () => { };

    public static System.Action Event_ScenesLoadUpdated = () => { };
    public static System.Action Event_ScenesMergeUpdated = () => { };
    #endregion

    #region 内部实现
    void LoadScenes()
    {
        StartCoroutine(LoadOneScene("IntermediateOrderUI"));
    }

    /// <summary>
    /// Counts the scene before its load starts and keeps the AsyncOperation for Update to poll.
    /// Start calls this before the first Update, so the pool is never empty when it is polled.
    /// </summary>
    IEnumerator LoadOneScene(string name)
    {
        totalLoadedSceneCount++;
        AsyncOperation async = SceneManager.LoadSceneAsync(name, LoadSceneMode.Additive);
        loadingPool.Add(async);
        yield return async;
    }

    /// <summary>
    /// An empty pool would report true. Load-updated fires once per finished operation on every
    /// call, so it keeps firing each frame until all loads are done.
    /// </summary>
    bool IsAllSceneLoaded()
    {
        bool isDone = true;
        int currentLoaded = 0;
        foreach (AsyncOperation async in loadingPool)
        {
            isDone &= async.isDone;
            if (async.isDone)
            {
                currentLoaded++;
                Event_ScenesLoadUpdated();
            }
        }
        currentLoadedSceneCount = currentLoaded;
        return isDone;
    }

    IEnumerator MergeScenes()
    {
        // Takes a snapshot of the active objects once, so objects destroyed later in the loop are
        // caught by the null check below.
        GameObject[] allObjects = FindObjectsOfType<GameObject>();

        int mergeCount = 0;

        foreach (GameObject go in allObjects)
        {

            if (go != null && go.name.Equals(UIRootObj.name) && go != UIRootObj)
            {
                // Each SetParent removes the first child, so the loop always takes index 0 until
                // none are left.
                while (go.transform.childCount > 0)
                {
                    Transform child = go.transform.GetChild(0);

                    // Every moved child is expected to carry a Canvas, or c is null and the next
                    // line throws. Its canvas camera is pointed at the app's main camera.
                    Canvas c = child.GetComponent<Canvas>();

                    c.worldCamera = AppMgr.Instance.mainCamera;

                    child.transform.SetParent(UIRootObj.transform);

                    child.gameObject.SetActive(false);
                }

                DestroyImmediate(go);
            }
            // Counts every object checked, not only the duplicates, and yields after each third
            // one to spread the scan over frames. For example, 7 objects wait after the 3rd and
            // the 6th.
            mergeCount++;
            if (mergeCount > 2)
            {
                mergeCount = 0;
                yield return new WaitForEndOfFrame();
            }
        }

        sceneMerged = true;
        Event_ScenesMergeFinish();

    }
    #endregion
}
