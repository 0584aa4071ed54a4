/*
 * Activates finishing_1 when a Player-tagged collider enters this trigger; nothing here
 * deactivates it.
 */
using System;
using UnityEngine;

[Serializable]
public class En_Finishing : MonoBehaviour
{
	public GameObject   finishing_1;

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
	}

	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Player")
		{
			this.finishing_1.SetActive(true);
		}
	}

	public En_Finishing ()
	{
	}
}
