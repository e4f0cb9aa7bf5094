using UnityEngine;

public interface IFlyMobInterstitialListener {

	void FlyMobInterstitialLoaded ();

	void FlyMobInterstitialFailed ();

	void FlyMobInterstitialShown ();

	void FlyMobInterstitialClicked ();

	void FlyMobInterstitialClosed ();

	void FlyMobInterstitialExpired ();
}

public class FlyMobInterstitial
{
	internal string resourceId = null;
	
	// Constructor.
	public FlyMobInterstitial(int placementId)
	{
		// The placement id is kept as its decimal string.
		resourceId = placementId.ToString();
	}
	
	// Add interstitial listener.
	public void AddListener(IFlyMobInterstitialListener listener)
	{
	}
		
	// Load an interstitial.
	public void Load()
	{
	}
	
	// Returns whether the interstitial is ready to be shown.
	public bool IsReady()
	{
		// Returns false on every call, whether or not Load has run.
		return false;
	}
	
	// Show an interstitial.
	public void Show()
	{
	}
}
