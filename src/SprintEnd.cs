/*
 * Announces a sprint winner: the first car tagged AI, AI2, AI3, AI4 or Player to enter this
 * trigger sets its own flag, and OnGUI draws a label for each set flag.
 */
using UnityEngine;

[System.Serializable]
public class SprintEnd : MonoBehaviour
{
	// Indicates the bool variables
	bool en_orange;
	bool en_yellow;
	bool en_white;
	bool en_red;
	bool en_user;
	bool en_send_reduct;
	/// <summary>
	/// Set in Start and cleared by the first matching entry, and never set again here, so only one
	/// winner flag can ever be set.
	/// </summary>
	bool col;
	// Indicates thew win style
	public GUIStyle win_butt1;
	public GUIStyle win_butt2;
	public GUIStyle win_butt3;
	public GUIStyle win_butt4;
	public GUIStyle win_butt5;
	
	
	void  Start (){
		col = true;
	}
	
	void  Update (){
	}
	
	void  OnTriggerEnter ( Collider other  ){
		// Verify the complete sprint
		if (other.tag == "AI" && col == true) {
			en_orange = true;
			en_send_reduct = true;
			col = false;
		}
		if (other.tag == "AI2" && col == true) {
			en_yellow = true;
			en_send_reduct = true;
			col = false;
		}
		if (other.tag == "AI3" && col == true) {
			en_white = true;
			en_send_reduct = true;
			col = false;
		}
		if (other.tag == "AI4" && col == true) {
			en_red = true;
			en_send_reduct = true;
			col = false;
		}
		if (other.tag == "Player" && col == true) {
			en_user = true;
			en_send_reduct = true;
			col = false;
		}
	}
	
	void  OnGUI (){
		// Display custom style win label
		if (en_orange) {
			GUI.Label(new Rect(300, 400, 100, 100), "AI_Orange Win",win_butt1);
		}
		if (en_yellow) {
			// All labels share the same rectangle; only one shows, because only one flag can be
			// set.
			GUI.Label(new Rect(300, 400, 100, 100), "AI_Yellow Win",win_butt5);
		}
		if (en_white) {
			GUI.Label(new Rect(300, 400, 100, 100), "AI_White Win",win_butt2);
		}
		if (en_red) {
			GUI.Label(new Rect(300, 400, 100, 100), "AI_Red Win",win_butt3);
		}
		if (en_user) {
			GUI.Label(new Rect(300, 400, 100, 100), "User Win",win_butt4);
		}
	}
}
