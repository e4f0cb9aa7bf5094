using UnityEngine;

public interface IFlyMobInformerListener
{
	void FlyMobAdLoaded ();
	
	void FlyMobAdClicked ();
	
	void FlyMobAdNoFill ();
	
	void FlyMobAdError ();
}

public class FlyMobInformer
{
	internal string resourceId = null;

	public int formatIndex { get; set; }
	/// <summary>
	/// Returns the width of the selected format. formatIndex must be 0 to 5, or the table lookup
	/// throws IndexOutOfRangeException.
	/// </summary>
	public int getWidth () {
		lock (this) {
			return getWidth(formatIndex);
		}
	}
	/// <summary>
	/// Returns the height of the selected format, e.g. 50 for formatIndex 0.
	/// </summary>
	public int getHeight () {
		lock (this) {
			return getHeight(formatIndex);
		}
	}

	/// <summary>
	/// Each row holds a width and a height. Index 3, for example, gives 300 and 250.
	/// </summary>
	private static int[][] formats = new int[][] {
		new int[] { 320 , 50 },
		new int[] { 320 , 100 },
		new int[] { 480 , 75 },
		new int[] { 300, 250 },
		new int[] { 468 , 60 },
		new int[] { 728 , 90 }
	};
	
	// Startup method.
	public static void Initialize(int appId)
	{
	}
	
	// Constructors.
	public FlyMobInformer(int placementId)
	{
		init (placementId);
		// Without a format argument row 1 is used, so getWidth gives 320 and getHeight 100.
		setFormat();
	}
	
	public FlyMobInformer(int placementId, int formatIndex)
	{
		init (placementId);
		// Not range checked here; a bad index only fails when getWidth or getHeight reads the
		// table.
		this.formatIndex = formatIndex;
	}
	
	void init (int placementId)
	{
		resourceId = placementId.ToString ();
		CreateView();
	}
	
	void setFormat () {
		formatIndex = 1;
	}

	// Set informer listener.
	public void SetListener(IFlyMobInformerListener listener)
	{
	}
	
	// Load an informer.
	public void Load()
	{
	}
	
	public void SetPosition (int posX, int posY)
	{
	}
	
	// Show an informer.
	public void Show()
	{
	}
	
	// Hide an informer.
	public void Hide()
	{
	}
	
	// Destroy an informer.
	public void Destroy()
	{
	}

	int getWidth(int index) {
		return formats[index][0];
	}
	
	int getHeight(int index) {
		return formats[index][1];
	}

	void CreateView () {
	}
}
