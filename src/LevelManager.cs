/*
 * Runs the current level. On start it gathers its children as levels, deactivates them all,
 * activates the one chosen by the stored "level" number and moves the object tagged "vehicle" to
 * the matching LevelPositions entry. While enabled it listens to level and objective events. On
 * completion it stores the level state and loads GameOver. Stored numbers are 1-based, so 3
 * selects levels[2] and LevelPositions[2].
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class LevelManager : MonoBehaviour {
	public GameObject[] levels;
	private GameObject currentLevel;
	
	public GameObject[] LevelPositions;
	
    void OnApplicationQuit()
    {
        Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
    }
	
	 void OnApplicationPause(bool pauseStatus)
	{
        // On mobile, analytics are set up again each time the app resumes, when pauseStatus is
        // false.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (!pauseStatus)
            {
                AGameUtils.initAnalytics();
            }
        }
	}
	void Start () {

        if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // Mobile only: hides the banner and preloads three interstitial ads for later screens.
            MoPubAds.hideBanner(true);
            MoPubAds.loadAd(MoPubAds._interstitialOnStartId, MoPubAds._locMainMenuScene);
            MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId, MoPubAds._locSelectionScene);
            MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
        }
	
		Debug.Log ("start called");
		levels=new GameObject[transform.childCount];
		// Every level starts inactive, so only the one activated next runs.
		for(int i=0;i<transform.childCount;i++)
		{
			levels[i]=transform.GetChild(i).gameObject;
			levels[i].SetActive(false);
		}

        ActivateCurrentLevel();

        GameObject.FindWithTag("vehicle").transform.position = LevelPositions[PlayerPrefs.GetInt("level") - 1].transform.position;
		
	}
	
	
	
	/// <summary>
	/// These subscriptions are undone in OnDisable, so the static events hold no reference to a
	/// disabled manager.
	/// </summary>
	private void OnEnable(){
		Debug.Log("enabled called");
		Level.levelCompletedEvent+=levelComplete;
		LevelObject.Objective_triggered+=objectiveTriggerCallBack;
		LevelObject.Objective_Complete+=ObjectiveCompletedCallBack;
		
		
	}
	
	private void ActivateCurrentLevel(){
		int currentLevelNumber=PlayerPrefs.GetInt("level");
		Debug.Log("activating level number:"+currentLevelNumber);
		// The stored number must lie between 1 and the level count; 0 gives index -1 and throws.
		currentLevel=levels[currentLevelNumber-1];
		currentLevel.SetActive(true);
	
	}
	
	
	private void setArrow(){
	}
	// Update is called once per frame
	void Update () {
		
	}
	
	private void objectiveTriggerCallBack(GameObject obj){
		Debug.Log ("LevelManager --> objectiveTriggerCallBack() - objective Name "+obj.name);
	}
	
	private void ObjectiveCompletedCallBack(GameObject obj){
		Debug.Log ("LevelManager --> ObjectiveCompletedCallBack() - objective Name "+obj.name);
	}
	
	public void levelComplete(GameObject obj){
        PlayerPrefs.SetString("levelState", "completed");

        Debug.Log("LevelManager--> levelComplete");
        Application.LoadLevel("GameOver");
	}
	IEnumerator DelayForAnimations()
	{
		yield return new WaitForSeconds(1f);
		
	    Application.LoadLevel ("GameOver");
	}
	
	
	
	public void levelFailed(GameObject obj){
		Application.LoadLevel ("GameOver");
        PlayerPrefs.SetString("levelState", "falied");
        PlayerPrefs.Save();
		
	}
	
	void OnDisable(){

		Level.levelCompletedEvent-=levelComplete;
		LevelObject.Objective_triggered-=objectiveTriggerCallBack;
		LevelObject.Objective_Complete-=ObjectiveCompletedCallBack;
		
	}
	
	
	public GameObject getCurrentLevel(){

		return currentLevel;
	}
}
