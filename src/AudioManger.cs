/*
 * Central audio service kept alive across scene loads, reached through the static Instance set in
 * Awake. Background music runs on one AudioSource that this component adds to itself. Effects are
 * played on whichever object the caller passes, through an AudioController attached on demand.
 * Clips come from two inspector-filled arrays and are found by exact name. The background and
 * effect on/off flags are stored in PlayerPrefs so they persist between sessions.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioManger : MonoBehaviour
{
    /// <summary>
    /// Assigned in every Awake, so if a second instance wakes it replaces the reference.
    /// </summary>
    public static AudioManger Instance;
    public AudioClip[] mBackAudio = null;
    public AudioClip[] mGeneAudion = null;
    public AudioSource mBackAudioPlayer = null;
    private List<AudioSource> mGenePlayerList = null;

    private static bool mBackAudionSwithc = true;
    /// <summary>
    /// The getter rereads PlayerPrefs on every access, so the static field is only a cache; a
    /// missing key defaults to 1, meaning on.
    /// </summary>
    public static bool BackAudioSwitch
    {
        get 
        {
            mBackAudionSwithc = PlayerPrefs.GetInt("globalbackaudioflag",1) == 1;
            return mBackAudionSwithc;
        }
        set 
        {
            mBackAudionSwithc = value;
            PlayerPrefs.SetInt("globalbackaudioflag",mBackAudionSwithc ? 1 : 0);
        }
    }

    private static bool mGeneAudionSwith = true;
	public static bool GeneAudionSwith {
		get {
            mGeneAudionSwith = PlayerPrefs.GetInt("globalspecaudionflag",1) == 1;
			return mGeneAudionSwith;
		}
		set {
            mGeneAudionSwith = value;
            PlayerPrefs.SetInt("globalspecaudionflag",mGeneAudionSwith ? 1 : 0);
		}
	}

    void Awake()
    {
        Instance = this;
        // A new AudioSource is always added, even if the object already carries one.
        mBackAudioPlayer = gameObject.AddComponent<AudioSource>();
        mBackAudioPlayer.playOnAwake = false;
        DontDestroyOnLoad(gameObject);
    }

    public void PlayBackAudio(string name,bool loop = true)
    {
        if(!BackAudioSwitch)
        {
            return;
        }
        // Requesting the track that is already playing is a no-op, so per-scene calls do not
        // restart the music from the beginning.
        if(mBackAudioPlayer.clip != null && mBackAudioPlayer.clip.name.Equals(name) && mBackAudioPlayer.isPlaying)
        {
            return;
        }

            // A name not found in mBackAudio leaves the player with a null clip.
            mBackAudioPlayer.clip = AudioClipFinder(name);
            mBackAudioPlayer.loop = loop;
            // Volume comes from GL.Volume at start time; later changes to GL.Volume take effect
            // only through OpenMusic or the next track.
            mBackAudioPlayer.volume = GL.Volume;
            mBackAudioPlayer.Play();
    }

    /// <summary>通用播放减少Audiolistener的开销</summary>
    public void PlayGeneAudio(GameObject o,string name,bool loop = false,bool canBreak = false,float volume = 1,bool isSingle = false)
    {
        // isSingle first stops every registered AudioController, on any object, so only the new
        // sound is heard.
        if(isSingle)
        {
            EventManager.GetInstance().dispath(EventKey.closesound);
        }
        AudioController player = o.GetComponent<AudioController>();
        if(player == null)
        {
            player = o.AddComponent<AudioController>();
        }
        // Type 1 searches the general effect array instead of the background one.
        AudioClip clip = AudioClipFinder(name,1);
        player.Play(clip, loop, canBreak, volume);
    }

    /// <summary>
    /// Plays through NGUITools.PlaySound rather than a per-object AudioController.
    /// </summary>
    public void PlayGeneAudioClose(string name)
    {
        AudioClip clip = AudioClipFinder(name, 1);
        NGUITools.PlaySound(clip);
    }

    public void StopGeneAudio(GameObject o)
    {
        AudioController player = o.GetComponent<AudioController>();
        if (player == null) { return; }
        player.Stop();
    }

    /// <summary>
    /// type 0 searches mBackAudio and any other value searches mGeneAudion; a linear scan returns
    /// the first exact name match, or null for an empty or missing array.
    /// </summary>
    private AudioClip AudioClipFinder(string name,int type = 0)
    {
        AudioClip res = null;
        AudioClip[] list = mGeneAudion;
        if(type == 0)
        {
            list = mBackAudio;
        }
        if (list == null || list.Length < 1) { return res; }
        for (int i = 0; i < list.Length; i++)
        {
            if(list[i].name.Equals(name))
            {
                return list[i];
            }
        }
        return res;
    }

    void LoadAudio()
    {
    }
    public void SetBackMusic(bool state)
    {
        BackAudioSwitch = state;
        if(!BackAudioSwitch)
        {
            if(mBackAudioPlayer.isPlaying)
            {
                mBackAudioPlayer.Stop();
            }
        }
        if(BackAudioSwitch)
        {
            if(!mBackAudioPlayer.isPlaying)
            {
            }
        }
    }
    /// <summary>
    /// Muting by zero volume keeps the track running, so OpenMusic resumes at the current position
    /// rather than the start.
    /// </summary>
    public void CloseMusic()
    {
        mBackAudioPlayer.volume = 0;
    }
    public void OpenMusic()
    {
        mBackAudioPlayer.volume = GL.Volume;
    }
    public void SetGeneSound(bool state)
    {
        GeneAudionSwith = state;
    }
    /// <summary>
    /// Pitch changes playback speed and tone together; 1 is normal, 2 plays twice as fast.
    /// </summary>
    public void SetPlaySpeed(float num = 1f)
    {
        mBackAudioPlayer.pitch = num;
    }

}
