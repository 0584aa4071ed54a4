/*
 * Shows the Win objects when a car tagged AI to AI4 enters this trigger, then blocks further
 * entries until two timed phases in Update have run.
 */
using UnityEngine;

[System.Serializable]
public class Enable_WinWin : MonoBehaviour
{
	// Indicates the No-label
	public GameObject[] Win;
	// Indicates the label controller
	int i;
	// Indicates the variables bool	
	bool en1;
	float tame1;
	bool en2;
	float tame2;
	bool col;
	
	
	void  Start (){
		col = true;
	}
	
	void  Update (){
		// Verify the complete sprint
		if (en1) {
			tame1 = tame1 + Time.deltaTime;
			// Indexes 0 to 4 inclusive, so Win needs at least five elements.
			for (i = 0; i <= 4; i ++){
				Win[i].SetActive(true);	
			}
			if ( !(tame1 <= 1) ) {
				en1 = false;
				tame1 = 0;
				en2 = true;
			}
		}
		if (en2) {
			tame2 = tame2 + Time.deltaTime;
			// Reopens the trigger about six seconds after entry: one second in the first phase
			// plus five here.
			if ( !(tame2 <= 5) ) {
				col = true;
				en2 = false;
				tame2 = 0;
			}
		}
	}
	
	void  OnTriggerEnter ( Collider other  ){
		// Verify the complete sprint
		if (other.tag == "AI" && col == true) {
			en1 = true;
			col = false;
		}
		if (other.tag == "AI2" && col == true) {
			en1 = true;
			col = false;
		}
		if (other.tag == "AI3" && col == true) {
			en1 = true;
			col = false;
		}
		if (other.tag == "AI4" && col == true) {
			en1 = true;
			col = false;
		}
	}
}
