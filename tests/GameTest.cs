using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one global state: tests run one at a time, each from a fresh engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest {
    protected GameTest() {
        EngineHost.Reset();
        Scenes.Register();
    }

    protected static bool Logged(string text) { return Debug.log.Contains(text); }

    // "1" for each shown object, "0" for each hidden one.
    protected static string Shown(params GameObject[] objects) { return string.Concat(objects.Select(o => o.activeSelf ? "1" : "0")); }

    protected static void Near(Vector3 expected, Vector3 actual) {
        Assert.True(Math.Abs(expected.x - actual.x) + Math.Abs(expected.y - actual.y) + Math.Abs(expected.z - actual.z) < 0.01f,
            $"expected ({expected.x}, {expected.y}, {expected.z}), got ({actual.x}, {actual.y}, {actual.z})");
    }
}
