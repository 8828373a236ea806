/*
 * Tests the ad managers, NPUtility and the ChartboostDelegate bridge against the stub engine.
 * LoadAds serves an ad list and an image from a temporary folder through WWW_ROOT, makes a new
 * NADSManager and runs one frame so its Start can load the list. The tests then check what the
 * managers keep and return, along with the calls recorded by the Android stub and the native
 * library.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using DallaVo;
using UnityEngine;
using Xunit;

// The tests share the engine's static state, so they stay in one class and run one at a time.
public class ScriptsTests {
	[DllImport("__Internal")]
	private static extern IntPtr lastCall();

	// A fresh NADSManager, as a scene makes it, after one frame with WWW_ROOT at a folder holding
	// a list of the items and an image a.png.
	private static NADSManager LoadAds(params string[] items) {
		// The folder name is the URL host, because the stub WWW joins WWW_ROOT, host and path to
		// find a file.
		string server = Path.Combine(Directory.CreateTempSubdirectory().FullName, "nads.example");
		Directory.CreateDirectory(server);
		File.WriteAllText(Path.Combine(server, "featureadsurl.php"), "<?xml version=\"1.0\"?><feature_ads_response>" + string.Concat(items) + "</feature_ads_response>");
		File.WriteAllBytes(Path.Combine(server, "a.png"), new byte[] { 137, 80, 78, 71 });
		// WWW_ROOT points at the parent folder, so each URL with host nads.example resolves to a
		// file inside server.
		Environment.SetEnvironmentVariable("WWW_ROOT", Path.GetDirectoryName(server));
		// Clearing the private static _instance field lets the next instance call build a new
		// manager instead of returning one from an earlier test.
		typeof(NADSManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		NADSManager nads = NADSManager.instance;
		nads.defaultNADSTexture = new Texture2D(512, 256);
		// This frame runs the new manager's Start and then steps every coroutine once.
		GameObject.RunFrame();
		return nads;
	}

	private static string Item(string app, string chance) {
		return "<item>\n<app>" + app + "</app><app_id>" + app + "-id</app_id><image_url>a.png</image_url><click_url>https://" + app + "</click_url><chance>" + chance + "</chance></item>";
	}

	[Fact]
	public void ChartboostStartsOnceAndShowsAds() {
		ChartboostManager chartboost = ChartboostManager.Instance;
		Assert.Equal("ChartboostManager", chartboost.gameObject.name);
		Assert.Same(chartboost, ChartboostManager.Instance);
		GameObject copy = new GameObject();
		copy.AddComponent("ChartboostManager");
		// The stub GetComponent returns null for a destroyed object, so the copy was destroyed
		// while AddComponent ran its Awake.
		Assert.Null(copy.GetComponent<ChartboostManager>());
		chartboost.DisplayInterstitial();
		chartboost.DisplayMoreApps();
		Assert.Equal(new[] { "init(YOUR_CHARTBOOST_APP_ID, YOUR_CHARTBOOST_APP_SIGNATURE)", "cacheMoreApps()", "cacheInterstitial()", "showInterstitial()", "showMoreApps()" }, ChartBoostAndroid.calls);
	}

	[Fact]
	public void StartLoadsTheAdList() {
		NADSManager nads = LoadAds(Item("one", "3"), Item("two", "1"));
		Assert.Equal(2, nads.ads.Length);
		Assert.Equal("one", nads.ads[0].app);
		NADSItem two = nads.ads[1];
		Assert.Equal(new[] { "two", "two-id", "a.png", "https://two" }, new[] { two.app, two.app_id, two.image_url, two.click_url });
		Assert.Equal(1, two.chance);
		Assert.NotNull(two.texture);
		Assert.Equal(new Rect(0, 0, 1, 1), two.rect);
	}

	[Fact]
	public void GetAdFollowsTheChances() {
		NADSManager nads = LoadAds();
		NADSItem fallback = nads.getAd();
		Assert.True(nads.usingDefaultNAD);
		Assert.NotNull(fallback.texture);
		// With chances 0, 5 and 0, only b can come back; once b is also 0, the test expects the
		// first item, a.
		nads = LoadAds(Item("a", "0"), Item("b", "5"), Item("c", "0"));
		Assert.Equal("b", nads.getAd().app);
		Assert.False(nads.usingDefaultNAD);
		nads.ads[1].chance = 0;
		Assert.Equal("a", nads.getAd().app);
	}

	[Fact]
	public void ChanceThatIsNotAnIntegerKeepsTheDefaultAd() {
		// The chance "often" is not an integer, so ads stays null and getAd falls back to the
		// default ad.
		NADSManager nads = LoadAds(Item("a", "often"));
		Assert.Null(nads.ads);
		Assert.NotNull(nads.getAd());
		Assert.True(nads.usingDefaultNAD);
	}

	[Fact]
	public void TabletIsExactly1024Wide() {
		Screen.width = 1024;
		Assert.True(NPUtility.IsTablet());
		Screen.width = 2048;
		Assert.False(NPUtility.IsTablet());
	}

	[Fact]
	public void BridgeCallsNativeOnlyOnTheIPhonePlayer() {
		// The native last call is read first, so the call made off the iPhone player must leave it
		// unchanged.
		string before = Marshal.PtrToStringAnsi(lastCall());
		ChartboostDelegate.InstallCB("id", "sig");
		Assert.Equal(before, Marshal.PtrToStringAnsi(lastCall()));
		Application.platform = RuntimePlatform.IPhonePlayer;
		try {
			ChartboostDelegate.InstallCB("id", "sig");
		} finally {
			// The platform is restored even if InstallCB throws, so the tests that follow still
			// run as WindowsPlayer.
			Application.platform = RuntimePlatform.WindowsPlayer;
		}
		Assert.Equal("_installCB(ChartboostManager, 1, id, sig)", Marshal.PtrToStringAnsi(lastCall()));
	}
}
