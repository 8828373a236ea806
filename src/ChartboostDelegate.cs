/*
 * Wraps native iOS functions linked into the player as static C# methods, and each public method
 * forwards its arguments only when Application.platform is IPhonePlayer, so on any other platform
 * every call does nothing. InstallCB hands the native side delegateObjectName, which matches the
 * name ChartboostManager.Instance gives its GameObject, together with the caching flag, the ID and
 * the signature.
 */
using System.Runtime.InteropServices;
using UnityEngine;

/// <summary>
/// This class provides access to Chartboost's native calls 
/// </summary>
public class ChartboostDelegate : MonoBehaviour
{
	#region iOS Constants
	
	/// <summary>
	/// Both statics are read only inside InstallCB, so a change takes effect only if it is made
	/// before that call.
	/// </summary>
	public static string delegateObjectName = "ChartboostManager"; 
	public static bool caching = true;
	
	#endregion
	
	#region iOS Methods

	/// <summary>
	/// The __Internal library name resolves these entry points in the native code statically linked
	/// into the iOS build.
	/// </summary>
	[DllImport("__Internal")]
	private static extern void _installCB(string delStr, bool cacheBool, string idStr, string sigStr);
	
	[DllImport("__Internal")]
	private static extern void _displayInterstitial(string locationStr);
	
	[DllImport("__Internal")]
	private static extern void _displayMoreApps();
	
	[DllImport("__Internal")]
	private static extern void _setShouldRequestInterstitial(bool b);
	
	[DllImport("__Internal")]
	private static extern void _setShouldDisplayInterstitial(bool b);
	
	[DllImport("__Internal")]
	private static extern void _setShouldDisplayMoreApps(bool b);
	

	public static void InstallCB(string ID, string signature)
	{
		// Without this guard, the editor and other platforms would call entry points that exist
		// only in the iOS binary.
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			_installCB(delegateObjectName, caching, ID, signature);
		}
	}

	public static void DisplayInterstitial( string locationStr )
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			_displayInterstitial(locationStr);
		}
	}

	public static void DisplayMoreApps() {
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			_displayMoreApps();
		}
	}
	
	public static void SetShouldRequestInterstitial(bool b) {
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			_setShouldRequestInterstitial( b );
		}
	}
	
	public static void SetShouldDisplayInterstitial(bool b) {
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			_setShouldDisplayInterstitial( b );
		}
	}
	
	public static void SetShouldDisplayMoreApps(bool b ) {
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			_setShouldDisplayMoreApps( b );
		}
	}
	#endregion
}
