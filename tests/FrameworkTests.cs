/*
 * Checks TimeHelper's count of seconds since a saved time string, that CHelper.Shuffle keeps its
 * contents, and that a ParticlePool runs dry and frees effects as time passes.
 */
using System;
using System.Globalization;
using QuadaNia.FX;
using QuadaNia.Helpers;
using UnityEngine;
using Xunit;

public class FrameworkTests : Play
{
    [Fact]
    public void TimeHelperGivesTheSecondsSinceASavedTime()
    {
        string saved = DateTime.Now.AddSeconds(-90).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        // The range 89 to 91 leaves room for rounding and for the clock moving during the call.
        Assert.InRange(TimeHelper.SubstractCurrent(saved, DateType.Second), 89, 91);
        Assert.InRange(TimeHelper.SubstractCurrent(TimeHelper.GetLocalTimeAsString(DateType.Second), DateType.Second), 0, 1);
    }

    [Fact]
    public void ShuffleKeepsEveryEntry()
    {
        byte[] pattern = new byte[100];
        for (int i = 0; i < 45; i++)
        {
            pattern[i] = 1;
        }
        CHelper.Shuffle(pattern);
        Assert.Equal(45, Array.FindAll(pattern, b => b == 1).Length);
        // Before the shuffle, the first zero sits at index 45.
        Assert.NotEqual(45, Array.IndexOf(pattern, (byte)0));
    }

    [Fact]
    public void APoolHandsOutFreeEffectsAndTakesThemBackWhenDone()
    {
        Start();
        ParticlePool pool = GAME.GLOB_PARTICLES[0];
        for (int i = 0; i < 12; i++)
        {
            pool.GetAParticle().SetActive();
        }
        Assert.Null(pool.GetAParticle());
        // After 1.1 seconds of frames, at least one effect has finished and can be handed out
        // again.
        PlayerLoop.Run(1.1f);
        Assert.NotNull(pool.GetAParticle());
    }
}
