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
}
