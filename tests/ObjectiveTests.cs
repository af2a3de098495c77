/*
 * Drives the vehicle onto a level's first objective, then completes both objectives in order,
 * expecting the trigger to be logged and only the last completion to end the level.
 */
using UnityEngine;
using Xunit;

/// <summary>An objective's trigger and completion reach the level and the LevelManager.</summary>
public class ObjectiveTests : SceneTest
{
	[Fact]
	public void CompletingTheLastObjectiveCompletesTheLevel()
	{
		var manager = Levels(1);
		Frames(1);
		var level = manager.getCurrentLevel().transform;
		var first = level.GetChild(0).gameObject;
		var last = level.GetChild(1).gameObject;

		GameObject.FindWithTag("vehicle").transform.position = first.transform.position;
		Frames(1);
		Assert.Contains("objectiveTriggerCallBack() - objective Name " + first.name, log.ToString());

		first.GetComponent<LevelObject>().ObjectiveCompleted();
		Assert.Equal(1, level.childCount);
		Assert.Null(GameObject.Find(first.name));
		// The first objective is not the last, so removing it must not load another scene yet.
		Assert.Null(Application.loadedLevelName);

		last.GetComponent<LevelObject>().ObjectiveCompleted();
		Assert.Equal("completed", PlayerPrefs.GetString("levelState"));
		Assert.Equal("GameOver", Application.loadedLevelName);
	}
}
