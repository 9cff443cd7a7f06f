using System;

/// <summary>
/// One asset load started by ResMgr: DoLoad starts it, IsDone tells when Asset is ready.
/// </summary>
public abstract class BaseLoader
{
    protected string mAssetName;
    protected Type mType;
    protected string mFullPath;

    public string AssetName
    {
        get
        {
            return mAssetName;
        }
    }

    public abstract UnityEngine.Object Asset { get; }

    public abstract bool IsDone { get; }

    public abstract void DoLoad();
}
