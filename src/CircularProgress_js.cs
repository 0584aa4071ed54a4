/*
 * Animates the "_Progress" float of this object's renderer material by 0.01 per frame, down from
 * 0.8 while en_pressed1 is set and back up while en_pressed2 is set; Start enables only the
 * downward run.
 */
#pragma warning disable 626
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class CircularProgress_js : MonoBehaviour
{
    public float rate;
    public float i;
    public bool en_pressed1;
    public bool en_pressed2;
    public virtual void Start()
    {
        i = 0.8f;
        en_pressed1 = true;
    }

    public virtual void Update()
    {

        if (en_pressed1 && 0 <= i)
        {
            i -= 0.01f;
            GetComponent<Renderer>().material.SetFloat("_Progress", i);

        }


        if (en_pressed2 && i <= 0.8f)
        {
            i += 0.01f;
            GetComponent<Renderer>().material.SetFloat("_Progress", i);

        }
    }

    public virtual void FixedUpdate()
    {
    }
}
