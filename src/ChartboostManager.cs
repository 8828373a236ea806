/*
 * Keeps one persistent scene object that sets up the Android ad SDK through ChartBoostAndroid and
 * exposes display and caching calls to the game. Instance creates a GameObject on first use.
 * Awake, on that object or on any copy placed in a scene, makes the first copy the singleton and
 * destroys later ones. The first copy then runs MyAwake, which stores the ID and signature,
 * initializes the SDK and requests caching of the More Apps page and an interstitial.
 */
using UnityEngine;

public class ChartboostManager : MonoBehaviour
{
    private static volatile ChartboostManager _instance;
	private static object _lock = new object();
	public static string chartboostID;
	public static string chartboostSignature;
    private ChartboostManager () { }
   
	public static ChartboostManager Instance {
		get {
			// AddComponent runs Awake at once on this new active object, so MyAwake and Init have
			// already run by the time GetComponent returns.
			if(_instance == null) {
				lock(_lock) {
					GameObject go = new GameObject();
					go.AddComponent("ChartboostManager");
					_instance = go.GetComponent<ChartboostManager>();
					// Naming the object after its type makes it match
					// ChartboostDelegate.delegateObjectName.
					go.name = _instance.GetType().ToString();
				}
			}
		
			return _instance;
		}	
	}
	
	
	private void Awake() {
		// A later copy destroys its whole GameObject and returns before MyAwake, so it never
		// reinitializes the SDK.
		if(_instance != null && _instance != this) {
			Destroy(this.gameObject);
			return;
		}
		if(_instance == null)
			_instance = GetComponent<ChartboostManager>();
		MyAwake();
	}
	
	private void MyAwake() {
		
		// Init reads these two statics, so they must be assigned before it runs.
		chartboostID = "YOUR_CHARTBOOST_APP_ID";
		chartboostSignature = "YOUR_CHARTBOOST_APP_SIGNATURE";
		DontDestroyOnLoad(this.gameObject);
		
		Init();
		
		SetShouldDisplayMoreApps( true );
		
		SetShouldRequestInterstitial( true );
	}
	
	
	void DidDismissInterstitial(string nullMsg) {
	}
	
	void DidCloseInterstitial(string nullMsg) {
	}
	
	void DidClickInterstitial(string nullMsg) {
	}
	
	void DidDismissMoreApps(string nullMsg) {
	}
	
	void DidCloseMoreApps(string nullMsg) {
	}
	
	void DidClickMoreApps(string nullMsg) {
	}

	public void Init() {
		ChartBoostAndroid.init(chartboostID, chartboostSignature);
	}

	public void DisplayInterstitial( ) {
		ChartBoostAndroid.showInterstitial( null );
	}
	
	public void DisplayMoreApps() {
		ChartBoostAndroid.showMoreApps();
	}
	
	public void SetShouldRequestInterstitial(bool b) {
		// The request passes a null location to the SDK.
		ChartBoostAndroid.cacheInterstitial(null);
	}
	
	public void SetShouldDisplayInterstitial(bool b) {
	}
	
	public void SetShouldDisplayMoreApps(bool b ) {
		ChartBoostAndroid.cacheMoreApps();
	}
}
