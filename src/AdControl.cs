using System;
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public class AdControl : MonoBehaviour {

	InterstitialAd interstitial; 

	InterstitialAd interstitial_15; 
	InterstitialAd interstitial_1; 
	InterstitialAd interstitial_065; 

	InterstitialAd shared15; 
	InterstitialAd shared10; 
	InterstitialAd shared060; 
	InterstitialAd shared00; 

    bool IsEmpty = false;

    public bool Paid;

	void Awake () 
    {
        if (!Paid)
            DontDestroyOnLoad(this.gameObject);
        else
            Destroy(this);
	}

	void Start () 
    {
        StartCoroutine("adsTimer");
	}

	private void RequestInterstitial()
	{
		#if UNITY_EDITOR
			String unitId = "unused";
		#elif UNITY_ANDROID
		String unitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		#else
		string unitId = "unexpected_platform";
		#endif
		if (interstitial != null) interstitial.Destroy ();
		interstitial = new InterstitialAd(unitId);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}


	private void RequestInterstitial15()
	{
		#if UNITY_EDITOR
			String unitId = "unused";
		#elif UNITY_ANDROID
		String unitId = "YOUR_INTERSTITIAL_15_AD_UNIT_ID";
		#else
		string unitId = "unexpected_platform";
		#endif
		if (interstitial_15 != null) interstitial_15.Destroy ();
		interstitial_15 = new InterstitialAd(unitId);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial_15.LoadAd(request);
	}

	private void RequestInterstitial1()
	{
		#if UNITY_EDITOR
			String unitId = "unused";
		#elif UNITY_ANDROID
		String unitId = "YOUR_INTERSTITIAL_1_AD_UNIT_ID";
		#else
		string unitId = "unexpected_platform";
		#endif
		if (interstitial_1 != null) interstitial_1.Destroy ();
		interstitial_1 = new InterstitialAd(unitId);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial_1.LoadAd(request);
	}

	private void RequestInterstitial65()
	{
		#if UNITY_EDITOR
			String unitId = "unused";
		#elif UNITY_ANDROID
		String unitId = "YOUR_INTERSTITIAL_065_AD_UNIT_ID";
		#else
		string unitId = "unexpected_platform";
		#endif
		if (interstitial_065 != null) interstitial_065.Destroy ();
		interstitial_065 = new InterstitialAd(unitId);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial_065.LoadAd(request);
	}

	private void RequestShared15()
	{
		#if UNITY_EDITOR
		String unitId = "unused";
		#elif UNITY_ANDROID
		String unitId = "YOUR_SHARED_15_AD_UNIT_ID";
		#else
		string unitId = "unexpected_platform";
		#endif
		if (shared15 != null) shared15.Destroy ();
		shared15 = new InterstitialAd(unitId);
		AdRequest request = new AdRequest.Builder().Build();
		shared15.LoadAd(request);
	}

	private void RequestShared10()
	{
		#if UNITY_EDITOR
		String unitId = "unused";
		#elif UNITY_ANDROID
		String unitId = "YOUR_SHARED_10_AD_UNIT_ID";
		#else
		string unitId = "unexpected_platform";
		#endif
		if (shared10 != null) shared10.Destroy ();
		shared10 = new InterstitialAd(unitId);
		AdRequest request = new AdRequest.Builder().Build();
		shared10.LoadAd(request);
	}

	private void RequestShared060()
	{
		#if UNITY_EDITOR
		String unitId = "unused";
		#elif UNITY_ANDROID
		String unitId = "YOUR_SHARED_060_AD_UNIT_ID";
		#else
		string unitId = "unexpected_platform";
		#endif
		if (shared060 != null) shared060.Destroy ();
		shared060 = new InterstitialAd(unitId);
		AdRequest request = new AdRequest.Builder().Build();
		shared060.LoadAd(request);
	}

	private void RequestShared00()
	{
		#if UNITY_EDITOR
		String unitId = "unused";
		#elif UNITY_ANDROID
		String unitId = "YOUR_SHARED_00_AD_UNIT_ID";
		#else
		string unitId = "unexpected_platform";
		#endif
		if (shared00 != null) shared00.Destroy ();
		shared00 = new InterstitialAd(unitId);
		AdRequest request = new AdRequest.Builder().Build();
		shared00.LoadAd(request);
	}

	public void TryShowAd()
	{
		if (interstitial_15.IsLoaded())
			interstitial_15.Show();
		else if (interstitial_1.IsLoaded())
			interstitial_1.Show();
		else if (interstitial_065.IsLoaded())
			interstitial_065.Show();
		else if (interstitial.IsLoaded())
			interstitial.Show();
		else
			return;
	}

	public void TryToShowShared()
	{
		if (shared15.IsLoaded())
			shared15.Show();
		else if (shared10.IsLoaded())
			shared10.Show();
		else if (shared060.IsLoaded())
			shared060.Show();
		else if (shared00.IsLoaded())
			shared00.Show();
	}

	IEnumerator adsTimer()
	{
		RequestInterstitial ();
		RequestInterstitial1 ();
		RequestInterstitial15 ();
		RequestInterstitial65 ();


		RequestShared15 ();
		RequestShared10 ();
		RequestShared060 ();
		RequestShared00 ();

		yield return new WaitForSeconds(10);

		while (true) 
		{
			if (!interstitial_15.IsLoaded())
			{
				RequestInterstitial15 ();
				yield return new WaitForSeconds(2);
			}
			if (!interstitial_1.IsLoaded())
			{
				RequestInterstitial1 ();
				yield return new WaitForSeconds(2);
			}
			if (!interstitial_065.IsLoaded())
			{
				RequestInterstitial65 ();
				yield return new WaitForSeconds(2);
			}
			if (!interstitial.IsLoaded())
			{
				RequestInterstitial ();
				yield return new WaitForSeconds(2);
			}


			if (!shared15.IsLoaded())
			{
				RequestShared15 ();
				yield return new WaitForSeconds(2);
			}
			if (!shared10.IsLoaded())
			{
				RequestShared10 ();
				yield return new WaitForSeconds(2);
			}
			if (!shared060.IsLoaded())
			{
				RequestShared060 ();
				yield return new WaitForSeconds(2);
			}
			if (!shared00.IsLoaded())
			{
				RequestShared00 ();
				yield return new WaitForSeconds(2);
			}



			yield return new WaitForSeconds(15);
			yield return null;
		}
	}
}
