// Stand-in for the ad service: it asks for no real ad, it only prints that one was asked for.
using UnityEngine;

public class ShowAds : MonoBehaviour
{
	public void ShowBanner()
	{
		print("Ad: banner asked for");
	}

	public void ShowInterstitial()
	{
		print("Ad: interstitial asked for");
	}
}
