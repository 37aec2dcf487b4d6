// Plays the scenes that the example builds, through the same commands a player types.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests share static Engine and Game state, which is why the assembly attribute above runs
/// them one at a time.
/// </summary>
public static class Play
{
    public static void Scene(string scene, params string[] commands)
    {
        Game.Load(scene);
        Commands(commands);
    }

    public static void Commands(params string[] commands)
    {
        foreach (var command in commands)
        {
            Game.Run(command);
        }
    }

    /// <summary>
    /// First throws when no object has the name, which fails the test. With duplicate names the
    /// earliest in Engine.objects is used.
    /// </summary>
    public static GameObject Find(string name) => Engine.objects.First(o => o.name == name);

    public static T Get<T>(string name) => Find(name).GetComponent<T>();

    public static Vector3 Position(string name) => Find(name).transform.position;
}
