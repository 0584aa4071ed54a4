/*
 * Switches from camObj1 to camObj2 once cam comes within 3 units of this object; nothing here
 * switches back.
 */
using System;
using UnityEngine;

[Serializable]
public class CamDistance : MonoBehaviour
{
	public Transform     cam;
	public GameObject camObj1, camObj2;

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		float distance = Vector3.Distance(this.cam.transform.position, this.transform.position);
		if (distance < 3)
		{
			this.camObj1.SetActive(false);
			this.camObj2.SetActive(true);
		}
	}

	public CamDistance ()
	{
	}
}
