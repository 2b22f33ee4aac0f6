using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one per process, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the console host does (Menu first, then the scene) and plays host commands.
sealed class Play
{
    readonly StringWriter output = new StringWriter();
    int read;

    public Play(string scene, bool offline = false)
    {
        Console.SetOut(output);
        Host.Start(scene, offline);
    }

    // Returns what the game printed since the last call.
    public string Do(params string[] commands)
    {
        foreach (var command in commands) Host.Exec(command);
        var all = output.ToString();
        var text = all.Substring(read);
        read = all.Length;
        return text;
    }

    // Active or not, the first object of that name.
    public static GameObject Obj(string name) => Engine.Objects.First(g => g.name == name);

    public static T Get<T>(string name) => Obj(name).GetComponent<T>();
}
