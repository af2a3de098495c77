// Does the engine's part for the gameplay scene: builds it in code, as its scene file would, sets
// the saved level from the first argument (1 when there is none) and runs three seconds of frames.
using UnityEngine;

PlayerPrefs.SetInt("level", args.Length > 0 ? int.Parse(args[0]) : 1);

var truck = new GameObject("Truck") { tag = "vehicle" };
truck.AddComponent<BoxCollider>();
truck.AddComponent<Rigidbody>();

var manager = new GameObject("LevelManager").AddComponent<LevelManager>();
manager.LevelPositions = new GameObject[3];
for (int i = 0; i < 3; i++)
{
	var level = new GameObject("Level" + (i + 1));
	level.transform.parent = manager.transform;
	level.AddComponent<Level>();
	var objective = new GameObject("Objective" + (i + 1));
	objective.transform.parent = level.transform;
	objective.transform.position = new Vector3(i * 50f, 0f, 20f);
	objective.AddComponent<BoxCollider>().isTrigger = true;
	objective.AddComponent<LevelObject>().isLastObjective = true;
	manager.LevelPositions[i] = new GameObject("StartPoint" + (i + 1));
	manager.LevelPositions[i].transform.position = new Vector3(i * 50f, 0f, 0f);
}

for (int frame = 0; frame < 30; frame++)
	Engine.Frame(0.1f);

Debug.Log("active level: " + manager.getCurrentLevel().name);
Debug.Log("truck at " + truck.transform.position);
