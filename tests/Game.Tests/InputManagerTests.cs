/*
 * Tests of InputManager.Moved, which is expected true only in a frame where a held pointer has
 * been dragged since the previous frame.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class InputManagerTests
{
    const float FrameTime = 1f / 60;

    /// <summary>
    /// Each test puts one finger down at (100, 100), off the UI, for one 60 Hz frame before any
    /// Moved call.
    /// </summary>
    static InputManager Begin()
    {
        Engine.Reset();
        InputManager input = new GameObject("InputManager").AddComponent<InputManager>();
        Engine.Touch((new Vector2(100, 100), false));
        Engine.Frame(FrameTime);
        return input;
    }

    [Fact]
    public void ADragOfTheHeldPointerIsAMove()
    {
        InputManager input = Begin();
        Assert.False(input.Moved());
        Engine.Drag(10, 0);
        Engine.Frame(FrameTime);
        Assert.True(input.Moved());
    }

    [Fact]
    public void AHeldPointerThatStaysIsNoMove()
    {
        InputManager input = Begin();
        Engine.Frame(FrameTime);
        Assert.False(input.Moved());
    }

    [Fact]
    public void APointerNotHeldIsNoMove()
    {
        InputManager input = Begin();
        Engine.Release();
        Engine.Drag(10, 0);
        Engine.Frame(FrameTime);
        Assert.False(input.Moved());
        // A fresh touch at a new position after a release is not a move either.
        Engine.Touch((new Vector2(300, 300), false));
        Engine.Frame(FrameTime);
        Assert.False(input.Moved());
    }
}
