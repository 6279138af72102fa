/*
 * Gives Unity scripts access to static methods of a Java helper class. Instance creates a
 * GameObject carrying this component on first access. Each public method fetches the current
 * Android activity from UnityPlayer and posts the Java call to that activity's UI thread through
 * runOnUiThread, passing the activity as the first argument. The two ad calls also pass an id
 * constant and the test flag as 1 or 0.
 */
using UnityEngine;

public class Mv360Android : MonoBehaviour {
	
	private const string BannerSpaceId = "YOUR_BANNER_SPACE_ID";
	private const string InterstitialId = "YOUR_INTERSTITIAL_ID";
	
    private static Mv360Android _instance;
    /// <summary>
    /// Shared by all the queued lambdas; each method's local klass shadows it, so the lambdas use
    /// this.klass to reach the helper instead of UnityPlayer.
    /// </summary>
    private AndroidJavaClass klass = new AndroidJavaClass("com.syrizo.util.Mv360Unity");
    
    public static Mv360Android Instance {
        get {
            // _instance is assigned only here, so the first access always builds a new object
            // rather than finding one placed in a scene.
            if (_instance == null) {
                _instance = new GameObject("Mv360Android").AddComponent<Mv360Android>();
            }
            return _instance;
        }
    }
    
    public void InitializeApp()
    {
		AndroidJavaClass klass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = 
			klass.GetStatic<AndroidJavaObject>("currentActivity");
        // The Java call runs later on the Android UI thread, not Unity's thread, so this method
        // returns before the helper runs.
        curActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            this.klass.CallStatic("initializeApp", curActivity);
        }));
    }
    
    public void DestroyApp()
    {
		AndroidJavaClass klass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = 
			klass.GetStatic<AndroidJavaObject>("currentActivity");
        curActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            this.klass.CallStatic("destroyApp", curActivity);
        }));
    }
    
    public void ShowMoreGames()
    {
		AndroidJavaClass klass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = 
			klass.GetStatic<AndroidJavaObject>("currentActivity");
        curActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            this.klass.CallStatic("viewMoreGames", curActivity);
        }));
    }
    
    public void ShowAdvertisement(int topMarginPixel, bool isTest)
    {
		AndroidJavaClass klass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = 
			klass.GetStatic<AndroidJavaObject>("currentActivity");
        curActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            this.klass.CallStatic("showAdvertisement", curActivity, topMarginPixel, BannerSpaceId, isTest? 1 : 0); 
        }));
    }
    
    public void ShowInterstitial(bool isTest)
    {
		AndroidJavaClass klass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = 
			klass.GetStatic<AndroidJavaObject>("currentActivity");
        curActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            this.klass.CallStatic("showInterstitial", curActivity, InterstitialId, isTest? 1 : 0); 
        }));
    }
}
