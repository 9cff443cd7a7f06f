using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the sound effects named in SoundDef, when AppMgr.SoundValue allows. PlaySound and
/// PlayOneShot may overlap; the "alone" sound is the one ambient loop of the open screen, replaced
/// by the next PlayAloneSound and stopped by StopAloneSound.
/// </summary>
public class SoundMgr : MonoBehaviour
{
    public static SoundMgr Instance { get; private set; }

    private Dictionary<string, AudioClip> mClips = new Dictionary<string, AudioClip>();
    private List<AudioSource> mSources = new List<AudioSource>();
    private AudioSource mOneShotSource;
    private AudioSource mAloneSource;

    void Awake()
    {
        Instance = this;
        mOneShotSource = gameObject.AddComponent<AudioSource>();
        mAloneSource = gameObject.AddComponent<AudioSource>();
    }

    /// <summary>
    /// The source of the alone sound.
    /// </summary>
    public AudioSource IsAloneSources
    {
        get
        {
            return mAloneSource;
        }
    }

    /// <summary>
    /// Plays name on a free source; cb gets that source.
    /// </summary>
    public void PlaySound(string name, bool loop = false, DelayCallback cb = null)
    {
        AudioClip clip = GetClip(name);
        if (clip == null || !AppMgr.Instance.SoundValue)
        {
            return;
        }
        AudioSource source = GetFreeSource();
        source.clip = clip;
        source.loop = loop;
        source.Play();
        if (cb != null)
        {
            cb(source);
        }
    }

    public void PlayOneShot(string name, float volume = 1f, DelayCallback cb = null)
    {
        AudioClip clip = GetClip(name);
        if (clip == null || !AppMgr.Instance.SoundValue)
        {
            return;
        }
        mOneShotSource.PlayOneShot(clip, volume);
        if (cb != null)
        {
            cb(mOneShotSource);
        }
    }

    /// <summary>
    /// Replaces the alone sound with name, started after delay seconds; cb gets its source.
    /// </summary>
    public void PlayAloneSound(string name, bool loop, DelayCallback cb = null, float delay = 0)
    {
        mAloneSource.Stop();
        AudioClip clip = GetClip(name);
        if (clip == null || !AppMgr.Instance.SoundValue)
        {
            return;
        }
        mAloneSource.clip = clip;
        mAloneSource.loop = loop;
        if (delay > 0)
        {
            mAloneSource.PlayDelayed(delay);
        }
        else
        {
            mAloneSource.Play();
        }
        if (cb != null)
        {
            cb(mAloneSource);
        }
    }

    public void StopAloneSound()
    {
        mAloneSource.Stop();
    }

    private AudioClip GetClip(string name)
    {
        AudioClip clip;
        if (!mClips.TryGetValue(name, out clip))
        {
            clip = ResMgr.Instance.Load(name, typeof(AudioClip)) as AudioClip;
            mClips[name] = clip;
        }
        return clip;
    }

    private AudioSource GetFreeSource()
    {
        for (int i = 0; i < mSources.Count; i++)
        {
            if (!mSources[i].isPlaying)
            {
                return mSources[i];
            }
        }
        AudioSource source = gameObject.AddComponent<AudioSource>();
        mSources.Add(source);
        return source;
    }
}
