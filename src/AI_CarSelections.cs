using UnityEngine;

/// <summary>
/// Activates only the rival group that matches the chosen car; other CarSelection values leave all
/// four as set in the scene.
/// </summary>
[System.Serializable]
public class AI_CarSelections : MonoBehaviour
{
	// Indicates the gameobject variables
	public GameObject condition_Orange ;
	public GameObject condition_Yellow ;
	public GameObject condition_White ;
	public GameObject condition_Red ;
	
	
	
	void  Start (){
		// Verify the car select in option menu
		if (PlayerPrefs.GetInt("CarSelection") == 1) {
			condition_Orange.SetActive(true);
			condition_Yellow.SetActive(false);
			condition_White.SetActive(false);
			condition_Red.SetActive(false);
			
		}	
		// Verify the car select in option menu
		if (PlayerPrefs.GetInt("CarSelection") == 2) {
			condition_Orange.SetActive(false);
			condition_Yellow.SetActive(true);
			condition_White.SetActive(false);
			condition_Red.SetActive(false);
		}	
		// Verify the car select in option menu
		if (PlayerPrefs.GetInt("CarSelection") == 3) {
			condition_Orange.SetActive(false);
			condition_Yellow.SetActive(false);
			condition_White.SetActive(true);
			condition_Red.SetActive(false);
		}
		// Verify the car select in option menu
		if (PlayerPrefs.GetInt("CarSelection") == 4) {
			condition_Orange.SetActive(false);
			condition_Yellow.SetActive(false);
			condition_White.SetActive(false);
			condition_Red.SetActive(true);
		}
	}
	
	void  Update (){
	}
}
