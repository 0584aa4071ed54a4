/*
 * Resets the stored "Unlock1" and "Unlock2" values to 0 whenever this component starts.
 */
#pragma warning disable 626
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class PlayerPrefSet : MonoBehaviour
{
    public PlayerPrefSet(): base()
    {
    }

    public virtual void Start()
    {


        PlayerPrefs.SetInt("Unlock1", 0);
        PlayerPrefs.SetInt("Unlock2", 0);
    }

    public virtual void Update()
    {
    }
}
