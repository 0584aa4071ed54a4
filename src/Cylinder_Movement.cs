/*
 * Spins the object about its Y axis at speed degrees per second; at 90 it makes a quarter turn
 * each second.
 */
using System;
using UnityEngine;

[Serializable]
public class Cylinder_Movement : MonoBehaviour
{
    public float speed;

	public Cylinder_Movement ()
	{
	}

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		var tmp = this.transform.eulerAngles;
		tmp.y = this.transform.eulerAngles.y + Time.deltaTime * this.speed;
		this.transform.eulerAngles = tmp;
	}
}
