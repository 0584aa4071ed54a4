using UnityEngine;

/// <summary>
/// The menu's sound object (mainUI.soundNF): SoundOFF mutes the game's audio and SoundON restores it.
/// </summary>
[System.Serializable]
public class SoundNF : MonoBehaviour
{
	void  SoundOFF (){
		AudioListener.volume = 0;
	}

	void  SoundON (){
		AudioListener.volume = 1;
	}
}
