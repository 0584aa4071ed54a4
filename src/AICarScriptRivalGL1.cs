using UnityEngine;

/// <summary>
/// Rival car. Holds still through the same 11 s start as the player's car, then follows the
/// waypoints of pathGroup with the player's GetPath and GetSteer, driving the front wheels with
/// maxTorque while its speed is under topSpeed. Speed_inc and Speed_dec change that torque.
/// </summary>
[System.Serializable]
public class AICarScriptRivalGL1 : CarControlScript
{
	// Torque added by Speed_inc and taken away by Speed_dec.
	public float speedStep = 10;

	public override void  Start (){
		this.rigidbody.isKinematic = true;
		en_tame = true;
		GetPath ();
	}

	public override void  Update (){
		if (en_tame) {
			tame += Time.deltaTime;
			if (tame > 11) {
				this.rigidbody.isKinematic = false;
				tame = 0;
				en_tame = false;
			}
			return;
		}
		GetSteer ();
	}

	public override void  FixedUpdate (){
		// Speed in km/h from the rear wheel, as Controller computes it for the player.
		currentSpeed = Mathf.Round(6*wheelRL.radius*wheelRL.rpm*60/1000);
		if (!en_tame && currentSpeed < topSpeed) {
			wheelFR.motorTorque = maxTorque;
			wheelFL.motorTorque = maxTorque;
		} else {
			wheelFR.motorTorque = 0;
			wheelFL.motorTorque = 0;
		}
	}

	public override void  OnGUI (){
	}

	public virtual void  Speed_inc (){
		maxTorque += speedStep;
	}

	public virtual void  Speed_dec (){
		maxTorque -= speedStep;
	}
}
