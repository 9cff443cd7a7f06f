using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads the game's assets from Resources by their bare names (a prefab, atlas, table or text
/// name). LoadAsync hands the asset to its callback from Update, on a later frame than the call.
/// </summary>
public class ResMgr : MonoBehaviour
{
    public static ResMgr Instance { get; private set; }

    /// <summary>
    /// Folder under Resources that holds the named assets; they sit at its root.
    /// </summary>
    private const string mAssetPath = "";

    private class LoadRequest
    {
        public BaseLoader loader;
        public Action<UnityEngine.Object> callback;
    }

    private List<LoadRequest> mLoading = new List<LoadRequest>();

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (mLoading.Count == 0)
        {
            return;
        }
        // Callbacks may start new loads; those are checked from the next frame on.
        LoadRequest[] requests = mLoading.ToArray();
        for (int i = 0; i < requests.Length; i++)
        {
            if (requests[i].loader.IsDone)
            {
                mLoading.Remove(requests[i]);
                if (requests[i].loader.Asset == null)
                {
                    Log.Error("ResMgr: " + requests[i].loader.AssetName + " not found");
                }
                if (requests[i].callback != null)
                {
                    requests[i].callback(requests[i].loader.Asset);
                }
            }
        }
    }

    /// <summary>
    /// The Resources path of a bare asset name.
    /// </summary>
    public string GetFullName(string name)
    {
        return System.IO.Path.Combine(mAssetPath, name);
    }

    public UnityEngine.Object Load(string name, Type type)
    {
        UnityEngine.Object asset = Resources.Load(GetFullName(name), type);
        if (asset == null)
        {
            Log.Error("ResMgr: " + name + " not found");
        }
        return asset;
    }

    public void LoadAsync(string name, Type type, Action<UnityEngine.Object> callback)
    {
        LoadRequest request = new LoadRequest();
        request.loader = new ResourcesLoader(name, mAssetPath, type);
        request.callback = callback;
        request.loader.DoLoad();
        mLoading.Add(request);
    }
}
