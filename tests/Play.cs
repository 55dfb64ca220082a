using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game through the host's scene on a fresh engine and data folder, and fails a test
/// that logged an exception.
/// </summary>
public abstract class Play : IDisposable
{
    protected string DataPath = Path.Combine(Path.GetTempPath(), "drill-test-" + Guid.NewGuid().ToString("N"));
    protected GameHandler Handler;

    private static Dictionary<FieldInfo, object> firstValues;

    /// <summary>
    /// Puts the static state of the game and the engine back to how a new process has it:
    /// first values, with new empty collections.
    /// </summary>
    protected static void ResetStatics()
    {
        if (firstValues == null)
        {
            firstValues = new Dictionary<FieldInfo, object>();
            foreach (Assembly assembly in new Assembly[] { typeof(GDD).Assembly, typeof(GameObject).Assembly })
            {
                foreach (Type type in assembly.GetTypes())
                {
                    foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!f.IsLiteral && !f.IsInitOnly && !type.IsGenericTypeDefinition)
                        {
                            firstValues[f] = f.GetValue(null);
                        }
                    }
                }
            }
        }
        foreach (KeyValuePair<FieldInfo, object> first in firstValues)
        {
            bool collection = first.Value is ICollection || first.Value is IEnumerable && !(first.Value is string);
            first.Key.SetValue(null, collection ? Activator.CreateInstance(first.Value.GetType()) : first.Value);
        }
    }

    /// <summary>
    /// Builds the scene and runs the first frame, in which GameHandler starts.
    /// </summary>
    protected void Start(int seed = 1)
    {
        ResetStatics();
        UnityEngine.Random.InitState(seed);
        Handler = Host.Scene.Build(DataPath);
        PlayerLoop.Frame();
    }

    /// <summary>
    /// Runs frames until the run has ended (at most two minutes of game time).
    /// </summary>
    protected static void RunToEnd()
    {
        for (int i = 0; i < 7200 && QuadaNia.GameBase.CurrentState != QuadaNia.GameState.End; i++)
        {
            PlayerLoop.Frame();
        }
        Assert.Equal(QuadaNia.GameState.End, QuadaNia.GameBase.CurrentState);
    }

    protected static string Run(string commands)
    {
        string output = "";
        foreach (string line in commands.Split('\n'))
        {
            output += Host.Program.Execute(line);
        }
        return output;
    }

    protected static T Find<T>()
    {
        return GameObject.All.Find(go => go.GetComponent<T>() != null).GetComponent<T>();
    }

    protected static object Field(object target, string name)
    {
        return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
    }

    public void Dispose()
    {
        if (Directory.Exists(DataPath))
        {
            Directory.Delete(DataPath, true);
        }
        Assert.Equal(0, UnityEngine.Debug.ExceptionCount);
    }
}
