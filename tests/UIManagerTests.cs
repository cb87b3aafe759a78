/*
 * Drives UIManager directly, without Play, by stepping Engine frames of 1/60 s to check the
 * overlay fade timing and the single-instance rule. The assembly attribute stops tests from
 * running in parallel; Play and UIManager.instance are static.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class UIManagerTests
{
    static void Run(float seconds)
    {
        for (int i = 0; i < seconds * 60; i++) Engine.RunFrame(1f / 60);
    }

    [Fact]
    public void OverlayEventsWaitForTheFadeToEnd()
    {
        var go = new GameObject("UIManager");
        var ui = go.AddComponent<UIManager>();
        ui.overlay = go.AddComponent<Image>();
        ui.overlay.color = new Color(0, 0, 0, 0);
        int shown = 0, hidden = 0;
        ui.OnOverlayShow += () => shown++;
        ui.OnOverlayHide += () => hidden++;

        ui.ShowOverlay();
        Run(0.9f);
        // At 0.9 s the show event has not fired; by 1.1 s it has fired once, with alpha at 1.
        Assert.Equal(0, shown);
        Run(0.2f);
        Assert.Equal(1, shown);
        Assert.Equal(1, ui.overlay.color.a);

        ui.HideOverlay();
        Run(0.9f);
        Assert.Equal(0, hidden);
        Run(0.2f);
        Assert.Equal(1, hidden);
        Assert.Equal(0, ui.overlay.color.a);
        Object.Destroy(go);
    }

    [Fact]
    public void ASecondUIManagerDestroysItselfAndKeepsTheFirst()
    {
        // Clearing instance first makes this test's first manager the one that is kept.
        UIManager.instance = null;
        var first = new GameObject("UIManager").AddComponent<UIManager>();
        var second = new GameObject("UIManager").AddComponent<UIManager>();
        Assert.Same(first, UIManager.instance);
        Assert.True(first != null);
        // Comparing with null is expected to report the destroyed second manager as null.
        Assert.True(second == null);
        Object.Destroy(first.gameObject);
    }
}
