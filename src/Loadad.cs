using UnityEngine;
using UnityEngine.Advertisements;

public class Loadad : MonoBehaviour {

	void Start () {
		// Awake runs before Start, so InitializAds runs first; false turns test mode off.
		Advertisement.Initialize (AdsTest.UnityAdsId, false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Awake() {
		AdsTest.InitializAds();
	}
}
