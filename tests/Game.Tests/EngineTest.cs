using System;
using UnityEngine;

// Every test starts from a fresh engine state: no objects, scenes, coroutines or pressed keys, and
// PlayerPrefs reloaded from their file (tests that need none call PlayerPrefs.DeleteAll()).
public abstract class EngineTest : IDisposable
{
    protected EngineTest()
    {
        EngineLoop.Reset();
    }

    public virtual void Dispose()
    {
    }
}
