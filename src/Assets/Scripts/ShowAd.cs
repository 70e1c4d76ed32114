/*
 * Wraps Unity Ads for interstitials and rewarded videos. Each ad plays only when its zone reports
 * ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;



public class ShowAd : MonoBehaviour {


	public void ShowUnityInterstitial()
	{
	 if (Advertisement.IsReady("defaultZone"))
		{
			AppMetrica.Instance.ReportEvent("UnityAdsShow");
		 Advertisement.Show("defaultZone");
		}
	}

    public void PlayUnityVideoAd(System.Action<bool> onResult)
	{
		// When the zone is not ready, onResult(false) runs at once. Otherwise it runs later from
		// the ad callback, where only Finished maps to true.
		if (Advertisement.IsReady("rewardedVideoZone"))
		{
			bool resultBool = true;
		  Advertisement.Show ("rewardedVideoZone",new ShowOptions{resultCallback = (result) =>{
		      switch(result)
		      {
		          case ShowResult.Finished:resultBool = true; break;
		          case ShowResult.Skipped:resultBool = false; break;
		          case ShowResult.Failed:resultBool = false; break;
		      }
		      onResult(resultBool);
		  }});
		}
		else onResult(false);
	}
}
