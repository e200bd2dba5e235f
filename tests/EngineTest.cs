using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new launch: no objects, time at zero, and a save folder of its own.
/// </summary>
public abstract class EngineTest : IDisposable
{
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "calvenor-test-" + Guid.NewGuid().ToString("N"));

    protected EngineTest()
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dataPath);
        Engine.Reset();
    }

    public virtual void Dispose()
    {
        Engine.Reset();
        if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
    }
}
