/*
 * Checkpoint trigger. When a Player-tagged collider enters while armed, it turns the material
 * green, sends Taming_Increase to the taming object, shows a banner and disarms. Update re-arms it
 * after two seconds. OnGUI shows the banner for two seconds, then deactivates this GameObject.
 */
using UnityEngine;

[System.Serializable]
public class trig_Tame_Attack : MonoBehaviour {
	
	public GameObject taming;
	
	public float tame;
	public float tame1;
	
	public bool en_tame;
	public bool en_checkPoint;
	
	
	
	public Texture red,green, checkPoint;
	
	
	public Material mat;
	
	
	public void Start () {
		
		// Starts armed, with the red texture.
		en_tame = true;
		
		mat.mainTexture = red;
		
		
	}
	
	public void Update () {
		
		
		if(en_tame == false)
		{
			// Counts disarmed time and re-arms after more than 2 seconds.
			tame += Time.deltaTime;
			
			
			
			if(tame<= 2)
			{
				
			}else if(tame > 2)
			{
				en_tame = true;
				tame = 0;
				
				
			}
			
			
			
		}
		
		
		
	}
	
	public  int width = 1280;
	public  int height = 800;
	
	public void OnGUI(){
		
		AutoResize(width,height);
		
		if(en_checkPoint)
		{			
			GUI.DrawTexture(new Rect(200,144, 624,163), checkPoint);
			
			// OnGUI runs more than once per frame, so the banner time is counted on the repaint
			// pass only and the banner lasts two seconds.
			if (Event.current.type == EventType.Repaint)
				tame1 += Time.deltaTime;
			
			if(tame1<= 2)
			{
				
			}else if(tame1 > 2)
			{
				en_checkPoint = false;
				tame1 = 0;
				
				// Deactivating the object stops its Update, OnGUI and trigger callbacks.
				this.gameObject.SetActive(false);
			}
			
			
		}
		
	}
	
	
	public static void AutoResize(int screenWidth, int screenHeight)
	{
		Vector2 resizeRatio = new Vector2(Screen.width / UnityScript.Lang.UnityBuiltins.parseFloat(screenWidth), Screen.height / UnityScript.Lang.UnityBuiltins.parseFloat(screenHeight));
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1));
	}
	
	public void OnTriggerEnter(Collider other) {
		
		
		// en_tame prevents repeat hits within the disarm window from adding time again.
		if(other.tag=="Player" && en_tame == true)
		{
			
			en_checkPoint = true;
			
			mat.mainTexture = green;
			
			
			taming.SendMessage("Taming_Increase");
			
			
			
			
			en_tame = false;
			
		}
		
		
		
	}
	
	
	public void Main () {
	}
}
