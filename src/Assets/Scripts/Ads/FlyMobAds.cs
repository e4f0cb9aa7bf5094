/*
 * Connects FlyMob rewarded video and interstitial ads to the game. The constructor registers this
 * object as the listener for both ad kinds, starts loading the first interstitial and publishes
 * itself as Instance. Shown callbacks raise GameEvents.AdStarted, and clicks and closes restart
 * music. A completed rewarded video grants the Cinema reward at once.
 */
using UnityEngine;
using Assets.Scripts.Features;
using Assets.Scripts.Enums;

namespace Assets.Scripts.Ads
{
public class FlyMobAds : IFlyMobInterstitialListener, IFlyMobRewardedVideoListener
{
	public FlyMobInterstitial FlyMobInterstitial;
	
	/// <summary>
	/// Assigned last in the constructor, so it holds the most recently constructed object.
	/// </summary>
	public static FlyMobAds Instance;

	private const string ProviderName = "FlyMob";
	
	public FlyMobAds()
	{
		FlyMobRewardedVideo.Initialize (1094152);
		FlyMobRewardedVideo.SetListener (this);
		
		FlyMobInterstitial = new FlyMobInterstitial (1094149);
		FlyMobInterstitial.AddListener (this);
		
		FlyMobInterstitial.Load ();

		Instance = this;
	}
	
	#region ---RewardedVideoLIstener Interface Implementation---

	public void FlyMobRewardedVideoLoaded () {

	}

	public void FlyMobRewardedVideoShown()
	{
		GameEvents.AdStarted(ProviderName, AdType.RewardedVideo);
	}
	
	public void FlyMobRewardedVideoClosed() 	
	{
		Assets.Scripts.Behaviour.AudioPlayer.Instance.PlayMusic();
	}	
	
	public void FlyMobRewardedVideoStarted () {

	}
	
	public void FlyMobRewardedVideoCompleted () {
		// The reward is granted on completion itself, unlike the Chartboost path, which waits for
		// the close.
		Cinema.AdCompleted ();
		Assets.Scripts.Behaviour.AudioPlayer.Instance.PlayMusic();
		GameEvents.AdCompleted(ProviderName, AdType.RewardedVideo);
	}
	#endregion

	#region ---InterstitialLIstener Interface Implementation---
	public void FlyMobInterstitialLoaded ()
	{
	}

	public void FlyMobInterstitialFailed ()
	{
	}
	
	public void FlyMobInterstitialShown()
	{
		GameEvents.AdStarted(ProviderName, AdType.Interstitial);
	}
	
	public void FlyMobInterstitialClicked()
	{
		// Reloads after a click as well as after a close, so a fresh interstitial is requested
		// whichever way the shown one ends.
		FlyMobInterstitial.Load ();
		Assets.Scripts.Behaviour.AudioPlayer.Instance.PlayMusic();
    }
	public void FlyMobInterstitialClosed()
	{
		FlyMobInterstitial.Load ();
		Assets.Scripts.Behaviour.AudioPlayer.Instance.PlayMusic();
	}
	
	public void FlyMobInterstitialExpired () {

	}

	#endregion
}
}
