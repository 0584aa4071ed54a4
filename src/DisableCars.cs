/*
 * Hides RivalCar1 when a Car1-tagged collider enters this trigger and RivalCar2 for Car2. Both are
 * found by name at Start, and other tags are ignored.
 */
using System;
using UnityEngine;

[Serializable]
public class DisableCars : MonoBehaviour
{
	public GameObject rival1, rival2;

	public virtual void Start ()
	{
		this.rival1 = GameObject.Find("RivalCar1");
		this.rival2 = GameObject.Find("RivalCar2");
	}

	public virtual void Update ()
	{
	}

	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Car1")
		{
			this.rival1.SetActive(false);
		}
		else
		{
			if (other.tag == "Car2")
			{
				this.rival2.SetActive(false);
			}
		}
	}

	public DisableCars ()
	{
	}
}
