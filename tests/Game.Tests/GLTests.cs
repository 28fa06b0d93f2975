using UnityEngine;
using Xunit;

public class GLTests : EngineTest
{
    [Fact]
    public void Settings_AreReadBackFromPlayerPrefsAfterARestart()
    {
        PlayerPrefs.DeleteAll();
        GL.ControlType = 2;
        GL.Language = 1;

        EngineLoop.Reset();

        Assert.Equal(2, GL.ControlType);
        Assert.Equal(1, GL.Language);
    }

    [Fact]
    public void Volume_IsReadFromPlayerPrefsOnlyWhileItHoldsTheDefault()
    {
        PlayerPrefs.DeleteAll();
        GL.Volume = 0.5f;
        PlayerPrefs.SetFloat("_volume", 0.3f);

        EngineLoop.Reset();

        Assert.Equal(0.3f, GL.Volume);
        PlayerPrefs.SetFloat("_volume", 0.9f);
        Assert.Equal(0.3f, GL.Volume);
    }
}
