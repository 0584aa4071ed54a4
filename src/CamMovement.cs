using System;
using UnityEngine;

/// <summary>
/// Sweeps the yaw back and forth between 1 and 100 degrees, at speedCam degrees per second.
/// </summary>
[Serializable]
public class CamMovement : MonoBehaviour
{
	public bool      en_right;
	public bool      en_left;
	public float     speedCam;

	public virtual void Start ()
	{
		this.en_left = true;
	}

	public virtual void Update ()
	{
		if (this.en_left)
		{
			// eulerAngles reads back in the 0 to 360 range, and each direction moves only while
			// the yaw is inside its own limit; a yaw already under 1 turns the sweep right.
			if (this.transform.eulerAngles.y >= 1)
			{
				var tmp = this.transform.eulerAngles;
				tmp.y = this.transform.eulerAngles.y - Time.deltaTime * this.speedCam;
				this.transform.eulerAngles = tmp;
				if (this.transform.eulerAngles.y <= 1)
				{
					this.en_right = true;
					this.en_left  = false;
				}
			}
			else
			{
				this.en_right = true;
				this.en_left  = false;
			}
		}
		else
		{
			if (this.en_right)
			{
				if (this.transform.eulerAngles.y <= 100)
				{
					var tmp = this.transform.eulerAngles;
					tmp.y = this.transform.eulerAngles.y + Time.deltaTime * this.speedCam;
					this.transform.eulerAngles = tmp;
					if (this.transform.eulerAngles.y >= 100)
					{
						this.en_left  = true;
						this.en_right = false;
					}
				}
			}
		}
	}

	public CamMovement ()
	{
	}
}
