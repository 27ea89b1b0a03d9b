/*
 * Ties the ad banner to this object's lifetime and to app pausing: the banner is requested or
 * shown on Start and on resume, and destroyed on pause and on destroy, each only while
 * AdsController.adsEnabled is true.
 */
using UnityEngine;

public class BannerController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		if (AdsController.adsEnabled) {
			AdsController.Instance.RequestAndShowBanner ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}



	void OnApplicationPause(bool isPaused) {
		if (isPaused) {
			if (AdsController.adsEnabled) {
				AdsController.Instance.HideBannerAndDestroy ();
			}
		} else {
			if (AdsController.adsEnabled) {
				AdsController.Instance.RequestAndShowBanner ();
			}
		}

	}



	void OnDestroy() {
		if (AdsController.adsEnabled) {
			AdsController.Instance.HideBannerAndDestroy ();
		}
	}
}
