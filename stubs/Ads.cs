// Stand-in for the ad service (Ads), which is not rebuilt: one banner, shown until it is removed.
using System;

public class Ads {
	public static Ads Instance = new Ads();
	public bool banner = true;

	public void DestruirBanner() {
		banner = false;
		Console.WriteLine("ad banner removed");
	}
}
