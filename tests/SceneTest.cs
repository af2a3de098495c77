using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the engine's static state (the scene, time, PlayerPrefs, the scripts' events).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene and reads what the scripts log.</summary>
public abstract class SceneTest : IDisposable
{
	protected readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected SceneTest()
	{
		Engine.Clear();
		Console.SetOut(log);
	}

	public void Dispose() => Console.SetOut(console);

	protected static GameObject Make(string name, Transform parent = null, string tag = "Untagged", bool active = true)
	{
		var made = new GameObject(name) { tag = tag };
		made.transform.parent = parent;
		made.SetActive(active);
		return made;
	}

	protected static GameObject Box(string name, Vector3 at, string tag = "Untagged", bool trigger = false)
	{
		var made = Make(name, null, tag);
		made.transform.position = at;
		made.AddComponent<BoxCollider>().isTrigger = trigger;
		return made;
	}

	protected static void Frames(int count, float each = 0.25f)
	{
		for (int i = 0; i < count; i++) Engine.Frame(each);
	}

	/// <summary>The gameplay scene: a truck and a LevelManager with two levels of two objectives, the second the last.</summary>
	protected static LevelManager Levels(int saved)
	{
		PlayerPrefs.SetInt("level", saved);
		Box("Truck", new Vector3(0f, 0f, -50f), "vehicle").AddComponent<Rigidbody>();
		var manager = Make("LevelManager").AddComponent<LevelManager>();
		manager.LevelPositions = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			var level = Make("Level" + (i + 1), manager.transform);
			level.AddComponent<Level>();
			for (int j = 0; j < 2; j++)
			{
				var objective = Box("Objective" + (i + 1) + (j + 1), new Vector3(i * 50f, 0f, 20f * (j + 1)), trigger: true);
				objective.transform.parent = level.transform;
				objective.AddComponent<LevelObject>().isLastObjective = j == 1;
			}
			manager.LevelPositions[i] = Make("StartPoint" + (i + 1));
			manager.LevelPositions[i].transform.position = new Vector3(i * 50f, 0f, 0f);
		}
		return manager;
	}
}
