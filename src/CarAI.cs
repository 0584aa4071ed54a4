/*
 * While en is true, each frame sends this object's NavMeshAgent to the target's current position,
 * so a moving target is followed.
 */
using System;
using UnityEngine;

[Serializable]
public class CarAI : MonoBehaviour
{
	public bool en;
	public NavMeshAgent agent;
	public Transform     target;

	public virtual void Start ()
	{
		this.agent = this.GetComponent<NavMeshAgent>();
	}

	public virtual void Update ()
	{
		if (this.en)
		{
			this.agent.SetDestination(this.target.position);
		}
	}

	public CarAI ()
	{
	}
}
