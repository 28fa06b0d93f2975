using UnityEngine;
using Xunit;

public class GameSettingsTests : EngineTest
{
    [Fact]
    public void CreateAndSync_LoadsEveryTable_WithTheRowsTheScreensFallBackOn()
    {
        // The skin and object tables add their rows to these once per process; a fresh process has them empty.
        GL.skinDic.Clear();
        GL.objectDic.Clear();

        GameSettings.CreateAndSync();
        Assert.True(EngineLoop.RunUntil(() => GameSettings.CloudDataLoaded, 20));

        // An unknown level id falls back to the first level row, 1002000.
        Assert.Same(GameSettings.DMMLvCfg.GetData(1002000), GameSettings.DMMLvCfg.GetData(0));
        // An unknown skin id gives the default skin 1001001, the boy model.
        Assert.Equal("boy", GameSettings.TORVATRASkinCfg.GetData(0).prefabName);
        // A skin price is "<type>_<amount>", as the skin shop splits it: 800 gold (type 15001).
        Assert.Equal(new[] { "15001", "800" }, GameSettings.TORVATRASkinCfg.GetData(1001002).gold.Split('_'));
    }
}
