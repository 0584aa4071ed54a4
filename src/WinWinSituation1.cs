/*
 * Changes the speed of three rival cars when a car tagged AI to AI4 reaches this trigger. For
 * about the first second, Update finds the three rivals by name for the car chosen in
 * CarSelection, leaving out the chosen car's own number. OnTriggerEnter then sends Speed_inc or
 * Speed_dec to each rival and deactivates this object, so it acts once.
 */
using UnityEngine;

[System.Serializable]
public class WinWinSituation1 : MonoBehaviour
{
	// Indicates the variable gameobject
	public GameObject rival1;
	public GameObject rival2;
	public GameObject rival3;

	public bool en_tame;
	public float tame;
	
	
	void  Start (){
		en_tame = true;
	}
	
	void  Update (){
		// Repeats the Find calls every frame until tame passes 1, then stops. A CarSelection
		// outside 1 to 4 changes none of the rivals.
		if (en_tame) {
			tame = tame + Time.deltaTime;
			// Verify the car select in option menu
			if (PlayerPrefs.GetInt("CarSelection") == 1){
				rival1 = GameObject.Find("Cond1RivalCarGL2");
				rival2 = GameObject.Find("Cond1RivalCarGL3"); 
				rival3 = GameObject.Find("Cond1RivalCarGL4");
			}
			if (PlayerPrefs.GetInt("CarSelection") == 2){
				rival1 = GameObject.Find("Cond2RivalCarGL1"); 
				rival2 = GameObject.Find("Cond2RivalCarGL3"); 
				rival3 = GameObject.Find("Cond2RivalCarGL4");
			}
			if (PlayerPrefs.GetInt("CarSelection") == 3){
				rival1 = GameObject.Find("Cond3RivalCarGL1"); 
				rival2 = GameObject.Find("Cond3RivalCarGL2"); 
				rival3 = GameObject.Find("Cond3RivalCarGL4");
			}
			if (PlayerPrefs.GetInt("CarSelection") == 4){
				rival1 = GameObject.Find("Cond4RivalCarGL1"); 
				rival2 = GameObject.Find("Cond4RivalCarGL2"); 
				rival3 = GameObject.Find("Cond4RivalCarGL3");
			}
			if ( !(tame <= 1) ) {
				en_tame = false;
				tame = 0;
			}
		}
	}
	
	void  OnTriggerEnter ( Collider other  ){
		// Verify the complete sprint
		if (other.tag == "AI") {
			rival1.SendMessage("Speed_inc");
			rival2.SendMessage("Speed_dec");
			rival3.SendMessage("Speed_inc");
			// Deactivating the object ends its trigger, so later cars cause no further speed
			// changes.
			this.gameObject.SetActive(false);	
		}
		if (other.tag == "AI2") {
			rival1.SendMessage("Speed_dec");
			rival2.SendMessage("Speed_inc");
			rival3.SendMessage("Speed_dec");
			this.gameObject.SetActive(false);	
		}
		if (other.tag == "AI3") {
			rival1.SendMessage("Speed_inc");
			rival2.SendMessage("Speed_inc");
			rival3.SendMessage("Speed_dec");
			this.gameObject.SetActive(false);	
		}
		if (other.tag == "AI4") {
			rival1.SendMessage("Speed_inc");
			rival2.SendMessage("Speed_dec");
			rival3.SendMessage("Speed_dec");
			this.gameObject.SetActive(false);	
		}
	}
}
