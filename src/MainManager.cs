/*
 * Picks the opening view: if LevelSelectionScript.BackToTruckSelectionCheck is 1, truck selection
 * is shown and the main menu canvas and camera are hidden; any other value does the reverse.
 */
using UnityEngine;

public class MainManager : MonoBehaviour {

    public GameObject MainMenuCanvas;
    public GameObject MainCam;
    public GameObject TruckSelection;

	// Use this for initialization
    void Start()
    {
        if (LevelSelectionScript.BackToTruckSelectionCheck == 1)
        {
            MainMenuCanvas.SetActive(false);
            MainCam.SetActive(false);
            TruckSelection.SetActive(true);

        }
        else
        {
            MainMenuCanvas.SetActive(true);
            MainCam.SetActive(true);
            TruckSelection.SetActive(false);
        }
    }
}
