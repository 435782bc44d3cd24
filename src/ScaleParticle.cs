using UnityEngine;

public class ScaleParticle : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Runs once at start and needs a Renderer on this object.
		GetComponent<Renderer>().sortingLayerName = "Default"; // forzamos la capa default para que se ponga por delante del pedestal
	}  
}
