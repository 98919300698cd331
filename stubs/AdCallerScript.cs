// Stand-in for the ad service's banner script: it shows no ads, it only hides the banner and logs it.
using UnityEngine;

public class AdCallerScript : MonoBehaviour
{
	public bool bannerShown = true;

	public void destroyBanner()
	{
		bannerShown = false;
		Debug.Log("Ad banner destroyed");
	}
}
