/*
 * Base class with empty doThis and undoThis hooks that subclasses override.
 */
using UnityEngine;

public class DoSmthOnScr : MonoBehaviour {
	
	public virtual void doThis() {

    }

    public virtual void undoThis() {

    }
}
