/*
 * Checks that IsChangeDay reports a change when one second carries a Unix time past midnight, and
 * reports none across the hour before it.
 */
using System;
using Xunit;

public class TimeToolTests : EngineTest
{
    [Fact]
    public void IsChangeDay_TellsADayChangeAcrossMidnightOnly()
    {
        double evening = TimeTool.ConvertDateTime2Unix(new DateTime(2026, 12, 13, 23, 59, 59));
        Assert.True(TimeTool.IsChangeDay(evening, evening + 1));
        Assert.False(TimeTool.IsChangeDay(evening - 3600, evening));
    }
}
