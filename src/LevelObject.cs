/*
 * Marks an objective and announces it through two static events carrying its GameObject. Any
 * collider entering the trigger raises Objective_triggered, and calling ObjectiveCompleted raises
 * Objective_Complete. Each event is raised only when it has subscribers.
 */
using UnityEngine;

public class LevelObject : MonoBehaviour {
	
	public bool isLastObjective=false;
	
	public bool destroyOnAchievement=true;
	
	public static event System.Action<GameObject>Objective_triggered;
	
	public string ObjectiveText = "test objective text";
	
	public static event System.Action<GameObject>Objective_Complete;
	
	// Use this for initialization
	void Start () {
		
		Debug.Log ("LevelObject Start() called");
		
	}
	
	public void OnTriggerEnter(Collider collidedObject)
	{
		
		Debug.Log ("LevelObject -->OnTriggerEnter() called Collided Object"+collidedObject.name);
		if(Objective_triggered!=null){
			Objective_triggered(gameObject);
		}

	}

	public void ObjectiveCompleted()
	{
		Debug.Log("LevelObject --> ObjectiveCompleted()");
		
		if(Objective_Complete!=null)
		{
			Objective_Complete(gameObject);
		}
	}
}
