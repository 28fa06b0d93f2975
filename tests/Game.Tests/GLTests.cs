using UnityEngine;
using Xunit;

public class GLTests : EngineTest
{
    // The settings (and AudioManger's sound switches) live in PlayerPrefs: after a restart they read back
    // what was set. A volume still at its default 0.5 is read from PlayerPrefs; once read, the value is
    // served from the field.
    [Fact]
    public void Settings_AreReadBackFromPlayerPrefsAfterARestart()
    {
        PlayerPrefs.DeleteAll();
        GL.ControlType = 2;
        GL.Language = 1;
        GL.Volume = 0.5f;
        PlayerPrefs.SetFloat("_volume", 0.3f);
        AudioManger.BackAudioSwitch = false;

        EngineLoop.Reset();

        Assert.Equal(2, GL.ControlType);
        Assert.Equal(1, GL.Language);
        Assert.Equal(0.3f, GL.Volume);
        Assert.False(AudioManger.BackAudioSwitch);
        PlayerPrefs.SetFloat("_volume", 0.9f);
        Assert.Equal(0.3f, GL.Volume);
    }
}
