using UnityEngine;

/// <summary>
/// Treats its child objects as the objectives and raises levelCompletedEvent with itself as the
/// argument.
/// </summary>
public class Level : MonoBehaviour {
	
	public GameObject[] objectives;
	
	public static event System.Action<GameObject>levelCompletedEvent;
	
	
	protected void Start () {
		initialize ();
		
	}
	
	private void OnEnable(){
		
		// Subscribed in OnEnable and removed in OnDisable so disabled levels don't receive the
		// static event.
		LevelObject.Objective_Complete+=objectiveCallBack;
		
		
		
		
	}
	
	
	
	
	private void initialize(){
		
		// Rebuilt from the children in Start, which overwrites anything assigned in the inspector.
		objectives=new GameObject[transform.childCount];
		
		for(int i=0;i<transform.childCount;i++){
			objectives[i]=transform.GetChild(i).gameObject;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	
	
	protected virtual void objectiveCallBack(GameObject obj)
	{
		LevelObject levelObject=obj.GetComponent<LevelObject> ();
		if(levelObject.destroyOnAchievement){
			Destroy(obj);
		}
		if(levelObject.isLastObjective){
			levelCompleted();
		}
	}
	
	/// <summary>
	/// Raises the event only when it has subscribers, because invoking an event with none throws.
	/// </summary>
	protected virtual void levelCompleted()
	{
		if(levelCompletedEvent!=null){
			levelCompletedEvent(gameObject);
		}
	}
	private void OnDisable(){
		LevelObject.Objective_Complete-=objectiveCallBack;
		
	}
	
}
