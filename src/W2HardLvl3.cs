/*
 * A clickable switch that plays its sound on press and drives every DoSmthOnScr in dson. With
 * revert false, pressing calls undoThis and releasing calls doThis; with revert true the two are
 * swapped. Holding the button therefore keeps the targets in the opposite state until release.
 */
using UnityEngine;

public class W2HardLvl3 : MonoBehaviour
{
    public bool revert;
    public DoSmthOnScr[] dson;
    AudioSource aus;
    private void Awake()
    {
        aus = GetComponent<AudioSource>();
    }
    private void OnMouseDown()
    {
        if (MyConst.isSound)
        {
            aus.Play();
        }
        if (revert)
        {
            foreach (DoSmthOnScr dsonn in dson)
            {
                dsonn.doThis();
            }
        }
        else
        {
            foreach (DoSmthOnScr dsonn in dson)
            {
                dsonn.undoThis();
            }
        }
    }

    void OnMouseUp()
    {
        if (!revert)
        {
            foreach (DoSmthOnScr dsonn in dson)
            {
                dsonn.doThis();
            }
        }
        else
        {
            foreach (DoSmthOnScr dsonn in dson)
            {
                dsonn.undoThis();
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
