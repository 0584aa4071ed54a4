// Stand-in for the ad service that the game calls at game over (the object named uad). No ad is fetched or shown:
// each call_uad is counted and printed.
using UnityEngine;

public class AdService : MonoBehaviour
{
	public int asked;

	void call_uad()
	{
		asked++;
		Engine.Output.Add("ad: an ad was asked for");
	}
}
