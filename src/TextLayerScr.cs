/*
 * Sets its Renderer's sortingOrder to SortLayer on Awake and does nothing if there is no Renderer.
 */
using UnityEngine;

public class TextLayerScr : MonoBehaviour {
	public int SortLayer;

	// Use this for initialization
	void Awake()
	{
		Renderer rend = gameObject.GetComponent<Renderer>();
		
		if(rend != null){
			rend.sortingOrder = SortLayer;
		}
	}
}
