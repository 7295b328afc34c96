/*
 * Holds a public isFinish flag on its object.
 */
using UnityEngine;

public class MeFinishedScr : MonoBehaviour {

	public bool isFinish;
}
