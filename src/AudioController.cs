/*
 * Wraps one AudioSource on a game object so sounds can be played on it and controlled globally. In
 * Awake it finds or creates the source and subscribes Stop and PauseSound to the shared closesound
 * and pausesound events, so one dispatch reaches every live controller. The ifPauseCurAudio flag
 * records that this controller paused its own clip, so a resume restarts only sounds that a pause
 * interrupted.
 */
using UnityEngine;


public class AudioController : MonoBehaviour
{
    private AudioSource mAudioPlayer;
    private bool ifPauseCurAudio;
    /// <summary>
    /// The 3D falloff and doppler settings are applied only to a source created here; an
    /// AudioSource already on the object keeps its own settings.
    /// </summary>
    void Awake()
    {
        mAudioPlayer = transform.GetComponent<AudioSource>();
        if (mAudioPlayer == null)
        {
            mAudioPlayer = gameObject.AddComponent<AudioSource>();
            mAudioPlayer.rolloffMode = AudioRolloffMode.Logarithmic;
            mAudioPlayer.maxDistance = 100;
            mAudioPlayer.minDistance = 10;
            mAudioPlayer.dopplerLevel = 50;
        }
        mAudioPlayer.playOnAwake = false;

        // Subscriptions live in the EventManager singleton, so OnDestroy must remove them or later
        // dispatches would call into a destroyed component.
        EventManager.GetInstance().addEvent(EventKey.closesound, this.Stop);
        EventManager.GetInstance().addEvent(EventKey.pausesound, this.PauseSound);
    }
    void OnDestroy()
    {
        EventManager.GetInstance().removeEvent(EventKey.closesound, this.Stop);
        EventManager.GetInstance().removeEvent(EventKey.pausesound, this.PauseSound);

    }

    public void Play(AudioClip clip, bool loop, bool canBreak, float volume)
    {
        if (mAudioPlayer == null || clip == null) { return; }
        // With canBreak false, a clip that is still playing wins and the new request is dropped
        // rather than queued.
        if (mAudioPlayer.isPlaying && !canBreak) { return; }
        // Volume is forced into 0..1, e.g. 1.5 becomes 1 and -0.2 becomes 0.
        volume = Mathf.Clamp01(volume);
        mAudioPlayer.volume = volume;
        mAudioPlayer.clip = clip;
        mAudioPlayer.loop = loop;
        mAudioPlayer.Play();
        ifPauseCurAudio = false;
    }
    /// <summary>
    /// Parameters exist only to match EventManager.EventCallBack so this can be registered as a
    /// handler; they are ignored.
    /// </summary>
    public void Stop(object o = null,int t = 0)
    {
        if(mAudioPlayer != null)
        {
            if(mAudioPlayer.isPlaying)
            {
                mAudioPlayer.Stop();
                ifPauseCurAudio = false;
            }
        }
    }
    public void PauseSound(object o = null,int t = 0)
    {
        if(mAudioPlayer == null)
        {
            return;
        }
        // t selects the action: 0 pauses a playing clip, 1 resumes only if this controller paused
        // it, and any other value does nothing.
        if(t == 0)
        {
            if(mAudioPlayer.isPlaying)
            {
                ifPauseCurAudio = true;
                mAudioPlayer.Pause();
            }
        }
        if(t == 1)
        {
            if(ifPauseCurAudio)
            {
                mAudioPlayer.Play();
                ifPauseCurAudio = false;
            }
        }
    }
}
