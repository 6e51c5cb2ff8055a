using UnityEngine;

public class RemoveAds : MonoBehaviour {
	// Use this for initialization
	void Start () {

		// Runs once on start; Update never calls DestruirBanner again.
		Ads.Instance.DestruirBanner ();

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
