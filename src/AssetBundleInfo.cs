using UnityEngine;
/// <summary>
/// AsstBundle信息
/// </summary>
public class AssetBundleInfo
{
    /// <summary>
    /// 资源名字
    /// </summary>
    public string assetNameWithExtension;
    /// <summary>
    /// 资源名字（AB包名）
    /// </summary>
    public string assetBundleName;

    /// <summary>
    /// Records which bundle holds an asset, found by file name with its extension.
    /// </summary>
    public AssetBundleInfo(string assetNameWithExtension, string assetBundleName)
    {
        this.assetBundleName = assetBundleName;
        this.assetNameWithExtension = assetNameWithExtension;
    }
}
