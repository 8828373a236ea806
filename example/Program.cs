// Plays the engine's part: creates the managers as a scene would, gives NADSManager the inspector's
// art, runs a frame, then makes the calls a game makes and prints each result.
using System;
using DallaVo;
using UnityEngine;

ChartboostManager chartboost = ChartboostManager.Instance;
NADSManager nads = NADSManager.instance;
nads.defaultNADSTexture = new Texture2D(512, 256);
GameObject.RunFrame();

chartboost.DisplayInterstitial();
chartboost.DisplayMoreApps();
for(int i = 0; i < 5; i++) {
	NADSItem ad = nads.getAd();
	Console.WriteLine("getAd: " + ad.app + ", " + ad.app_id + ", " + ad.click_url + ", usingDefaultNAD " + nads.usingDefaultNAD);
}

Screen.width = 1024;
Console.WriteLine("NPUtility at width 1024: IsTablet " + NPUtility.IsTablet() + ", ScreenScale " + NPUtility.ScreenScale()
	+ ", AppIsInstalledOnDevice " + NPUtility.AppIsInstalledOnDevice("puzzlegarden://") + ", DallaVoAppIsInstalledOnDevice " + NPUtility.DallaVoAppIsInstalledOnDevice(100001));

Application.platform = RuntimePlatform.IPhonePlayer;
ChartboostDelegate.InstallCB(ChartboostManager.chartboostID, ChartboostManager.chartboostSignature);
ChartboostDelegate.DisplayInterstitial("Default");
ChartboostDelegate.DisplayMoreApps();
ChartboostDelegate.SetShouldRequestInterstitial(true);
ChartboostDelegate.SetShouldDisplayInterstitial(true);
ChartboostDelegate.SetShouldDisplayMoreApps(true);
