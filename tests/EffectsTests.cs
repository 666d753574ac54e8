using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EffectsTests
{
    static GameObject Effect(bool unscaled)
    {
        Destroyer destroyer = null;
        Engine.AddScene("Effect", () => destroyer = new GameObject("Particle").AddComponent<Destroyer>());
        Engine.LoadScene("Effect");
        destroyer.IsUnscaledTimer = unscaled;
        return destroyer.gameObject;
    }

    static void Seconds(float s)
    {
        for (int i = 0; i < (int)(s * 60); i++) Engine.Frame();
    }

    [Fact]
    public void DestroyerRemovesItsObjectAfterLife()
    {
        Time.timeScale = 1;
        var effect = Effect(false);
        Seconds(0.9f);
        Assert.True(effect != null);
        Seconds(0.2f);
        Assert.True(effect == null);
    }

    [Theory]
    [InlineData(true, true)]
    [InlineData(false, false)]
    public void OnlyTheUnscaledTimerRunsWhileTimeIsStopped(bool unscaled, bool gone)
    {
        var effect = Effect(unscaled);
        Time.timeScale = 0;
        Seconds(1.1f);
        Time.timeScale = 1;
        Assert.Equal(gone, effect == null);
    }
}
