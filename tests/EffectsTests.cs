/*
 * Spawns the bottle-break effect in the Game scene and checks that its Destroyer removes it after
 * its life, and that with time stopped it does so only when set to unscaled time.
 */
using UnityEngine;
using Xunit;

public class EffectsTests : Play
{
    static GameObject Effect(bool unscaled)
    {
        Load("Game");
        var effect = (GameObject)Object.Instantiate(Resources.Load("ParticleBottle"));
        effect.GetComponent<Destroyer>().IsUnscaledTimer = unscaled;
        return effect;
    }

    [Fact]
    public void DestroyerRemovesItsObjectAfterLife()
    {
        var effect = Effect(false);
        // The effect is still alive after 54 frames and gone by 66, so its life ends between them.
        Frames(54);
        Assert.True(effect != null);
        Frames(12);
        Assert.True(effect == null);
    }

    [Theory]
    [InlineData(true, true)]
    [InlineData(false, false)]
    public void OnlyTheUnscaledTimerRunsWhileTimeIsStopped(bool unscaled, bool gone)
    {
        var effect = Effect(unscaled);
        Time.timeScale = 0;
        Frames(66);
        Assert.Equal(gone, effect == null);
    }
}
