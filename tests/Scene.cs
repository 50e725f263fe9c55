using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene, lays out what it needs with the level's builders and runs
/// frames; what the scripts print is kept in Output.
/// </summary>
public abstract class Scene : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    protected Scene()
    {
        Engine.Reset();
        Console.SetOut(output);
    }

    public void Dispose() => Console.SetOut(console);

    protected string Output => output.ToString();

    protected int Printed(string line) => Output.Split(line).Length - 1;

    // Holds the keys for the given frames, then lets go of them for one frame.
    protected static void Hold(string keys, int frames)
    {
        foreach (string key in keys.Split(','))
        {
            Input.SetKey(key, true);
        }
        Engine.Step(frames);
        foreach (string key in keys.Split(','))
        {
            Input.SetKey(key, false);
        }
        Engine.Step(1);
    }

    protected static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 0.01f, "expected " + expected + ", got " + actual);

    protected static float Angle(gateController gate) => gate.hinge.transform.rotation.eulerAngles.y;
}
