using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in's state is static: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example as a player does: commands typed into Program.Run.</summary>
static class Play
{
    public static StringWriter Log;

    public static void Start(params string[] lines)
    {
        Log = new StringWriter();
        Console.SetOut(Log);
        // A fresh program: nothing kept from an earlier test's session.
        foreach (var root in Object.FindObjectsOfType<Transform>().Where(t => !t.parent)) Object.Destroy(root.gameObject);
        Program.Start();
        Run(lines);
    }

    public static void Run(params string[] lines)
    {
        foreach (var line in lines) Program.Run(line);
    }

    public static void Host(params string[] lines) =>
        Start(new[] { "click B_Start", "type NameInput Alice", "click B_Host" }.Concat(lines).ToArray());

    /// <summary>Alice (TeamA, the host), Bob (TeamB) and Carl (TeamA), both out of the way, in the Game scene.</summary>
    public static void Match(params string[] lines) =>
        Host(new[] { "join Bob", "join Carl", "click B_Ready", "remote 1 ready", "remote 2 ready", "remote 1 at 0 0 10", "remote 2 at 0 0 -10" }
            .Concat(lines).ToArray());

    public static string Scene => SceneManager.GetActiveScene().name;
    public static GameObject Find(string name) => GameObject.Find(name);
    public static Transform Me => GameManager.Instance.localPlayer;
    public static PlayerValue MyValue => Me.GetComponent<PlayerValue>();
    public static PlayerMovement MyMovement => Me.GetComponent<PlayerMovement>();
}
