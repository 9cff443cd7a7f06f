using UnityEngine;

/// <summary>
/// Plays the background music, when AppMgr.MusicValue allows. Some screens turn it down
/// (BGMVolumeMinish) until they close (BGMVolumeReinstate).
/// </summary>
public class BGMMgr : MonoBehaviour
{
    public static BGMMgr Instance { get; private set; }

    private const float mVolume = 1f;
    private AudioSource mSource;
    private string mLoadingName;

    void Awake()
    {
        Instance = this;
        mSource = gameObject.AddComponent<AudioSource>();
        mSource.loop = true;
        mSource.volume = mVolume;
    }

    /// <summary>
    /// Loads the clip name and loops it once it has arrived.
    /// </summary>
    public void PlayBGMAsync(string name)
    {
        if (!AppMgr.Instance.MusicValue)
        {
            return;
        }
        mLoadingName = name;
        ResMgr.Instance.LoadAsync(name, typeof(AudioClip), (UnityEngine.Object asset) =>
        {
            // A StopBGM or a later PlayBGMAsync while loading wins over this load.
            if (mLoadingName != name || !AppMgr.Instance.MusicValue)
            {
                return;
            }
            mLoadingName = null;
            mSource.clip = asset as AudioClip;
            mSource.Play();
        });
    }

    public void StopBGM()
    {
        mLoadingName = null;
        mSource.Stop();
    }

    /// <summary>
    /// Sets the volume to factor times the normal volume.
    /// </summary>
    public void BGMVolumeMinish(float factor)
    {
        mSource.volume = mVolume * factor;
    }

    public void BGMVolumeReinstate()
    {
        mSource.volume = mVolume;
    }
}
