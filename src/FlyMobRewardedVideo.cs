/*
 * Declares the five callbacks a rewarded-video listener receives, plus a static entry point to
 * initialize, load, check and show. Here IsReady always returns false.
 */
using UnityEngine;

public interface IFlyMobRewardedVideoListener {

	void FlyMobRewardedVideoLoaded ();

	void FlyMobRewardedVideoShown ();

	void FlyMobRewardedVideoClosed ();

	void FlyMobRewardedVideoStarted ();
	
	void FlyMobRewardedVideoCompleted ();
}

public static class FlyMobRewardedVideo
{
	// Startup method.
	public static void Initialize(int appId)
	{
	}

	public static void SetListener(IFlyMobRewardedVideoListener listener)
	{
	}
	
	public static void Load()
	{
	}

	public static bool IsReady()
	{
		return false;
	}

	public static void Show()
	{
	}
}
