/*
 * Activates finishing the first time a collider tagged AI, AI2, AI3, AI4 or Player enters this
 * trigger, then latches en_enable off.
 */
using System;
using UnityEngine;

[Serializable]
public class Ending : MonoBehaviour
{
	public GameObject   finishing;
	public bool      en_enable;

	public virtual void Start ()
	{
		this.en_enable = true;
	}

	public virtual void Update ()
	{
	}

	public virtual void OnTriggerEnter (Collider other)
	{
		// Each check also tests en_enable, so at most one branch fires per entry and none fires
		// after the first.
		if (other.tag == "AI" && this.en_enable)
		{
			this.finishing.SetActive(true);
			this.en_enable = false;
		}
		if (other.tag == "AI2" && this.en_enable)
		{
			this.finishing.SetActive(true);
			this.en_enable = false;
		}
		if (other.tag == "AI3" && this.en_enable)
		{
			this.finishing.SetActive(true);
			this.en_enable = false;
		}
		if (other.tag == "AI4" && this.en_enable)
		{
			this.finishing.SetActive(true);
			this.en_enable = false;
		}
		if (other.tag == "Player" && this.en_enable)
		{
			this.finishing.SetActive(true);
			this.en_enable = false;
		}
	}

	public Ending ()
	{
	}
}
