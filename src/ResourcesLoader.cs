/*
 * Loads an asset from a Resources folder asynchronously: the constructor joins assetPath and
 * assetName into the load path, DoLoad starts Resources.LoadAsync with the requested type, and
 * Asset and IsDone read that request, so they throw until DoLoad has been called.
 */
using UnityEngine;
using System.IO;
using System;


public class ResourcesLoader : BaseLoader
{
    string assetPath;

    ResourceRequest mResourceRequest;

    public ResourcesLoader(string assetName, string assetPath, Type type)
    {
        mAssetName = assetName;
        mType = type;
        mFullPath = Path.Combine(assetPath, assetName);
    }

    public override UnityEngine.Object Asset
    {
        get
        {
            return mResourceRequest.asset;
        }
    }

    public override bool IsDone
    {
        get
        {
            return mResourceRequest.isDone;
        }
    }

    public override void DoLoad()
    {
        mResourceRequest = Resources.LoadAsync(mFullPath, mType);
    }


}
