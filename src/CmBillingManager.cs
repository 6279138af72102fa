/*
 * Sets itself as the shared instance on Awake, starts the native app layer and banner ad through
 * Mv360Android, and loads a saved music flag. Other calls forward to Mv360Android for
 * interstitials, the more-games view and shutdown, while MusicSwitch writes the flipped flag to
 * PlayerPrefs under "music".
 */
using UnityEngine;
using System;

public class CmBillingManager : MonoBehaviour 
{
    public static CmBillingManager Instance;

    public delegate void BillingCallback(string index, int code);
    public BillingCallback payCallback;

	[HideInInspector]
	public bool DebugMode = false;
	
	[HideInInspector]
	public float TopPercent = 0.0f;

	private bool bMusicEnabled;
	public bool BMusicEnabled
	{
		get{
			return bMusicEnabled;
		}
	}

	void Awake()
	{
		InitBillingManager();
	}

	void Update()
	{
	}
	
	public void InitBillingManager(){
		Instance = this;
		InitializeApp();
		MusicEnabled();
	}
	
	// 开始计费
	public void Billing(string index)
	{
	}

	// 永久计费
	public bool BillingForever(string index)
	{
		return true;
	}

	public void MoreGame()
	{
		Mv360Android.Instance.ShowMoreGames();
	}
	
	public void ShowInterstitial(){
		Mv360Android.Instance.ShowInterstitial(DebugMode);
	}
	
	public void ShowInterstitialByTime(){
		string minDate = "20150703";
		string now = DateTime.Now.ToString("yyyyMMdd");
		// Both strings are in yyyyMMdd form, so string order follows date order, and the
		// interstitial shows only on or after minDate.
		if(minDate.CompareTo(now) <= 0){
			ShowInterstitial();
		}
	}
	
	public void ExitGame()
	{
		Mv360Android.Instance.DestroyApp();
		Application.Quit();
	}

	private void OnBillingResult(string result)
	{
		Debug.Log("BillingResult=" + result);
	}
	
	public bool MusicSwitch(){
		bMusicEnabled = !bMusicEnabled;
		PlayerPrefs.SetInt("music", bMusicEnabled ? 1 : 0);
		return bMusicEnabled;
	}
	
	private void InitializeApp()
	{
		Mv360Android.Instance.InitializeApp();
		// The banner's top margin is a fraction of screen height, truncated by the cast:
		// TopPercent 0.25 on an 800-pixel screen gives 200.
		Mv360Android.Instance.ShowAdvertisement((int)(Screen.height * TopPercent), DebugMode);
	}
	
	private void MusicEnabled() {
		bMusicEnabled = PlayerPrefs.GetInt("music", 0) != 0;
	}
	
}
