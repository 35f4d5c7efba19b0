using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Interstitial ads, kept across scenes: one helper only, so a menu loaded again drops its own copy.
/// </summary>
public class AdmobHelper : MonoBehaviour 
{
	public static AdmobHelper instance;

	[SerializeField] string interstitialID;
	InterstitialAd interstitial;

	void Awake()
	{
		if(instance != null)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
		RequestAD();
	}

	public void RequestAD()
	{
		interstitial = new InterstitialAd(interstitialID);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public void ShowAD()
	{
		if(interstitial != null && interstitial.IsLoaded())
		{
			interstitial.Show();
		}
	}
}
