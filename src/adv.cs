/*
 * Shows a top banner at start. While FlickSoccerController.finish holds, it starts an interstitial
 * request every frame.
 */
using UnityEngine;
using System.Collections;

public class adv : MonoBehaviour {
	// Use this for initialization
	void Start () {
		AdMob.init ("YOUR_ADMOB_PUBLISHER_ID", "YOUR_ADMOB_PUBLISHER_ID");
		AdMob.createBanner (string.Empty, "YOUR_BANNER_AD_UNIT_ID", AdMobBanner.SmartBannerPortrait, AdMobLocation.TopCenter);
	}
	
	void Update()
	{
		if(FlickSoccerController.finish)
		{
			StartCoroutine(ReklamGetir());
		}
	}
	
	IEnumerator ReklamGetir()
	{
		bool wait = true;
	    int cnt = 0;
		AdMob.requestInterstital("YOUR_INTERSTITIAL_AD_UNIT_ID", "");
		// Checks readiness first, then waits a second, up to nine times; the ad is shown only if
		// it became ready.
		while (wait && cnt<9) {
			wait = !AdMob.isInterstitalReady ();
			yield return new WaitForSeconds(1f);
			cnt+=1;
	    }
		if(!wait) AdMob.displayInterstital();

	}
}
