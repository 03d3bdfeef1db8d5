// Plain stand-in for the ad manager plug-in (AdMob and Unity Ads banners, rectangles and
// interstitials): no ad network can be reached here, so each call prints one line and shows nothing.
using System;
using System.Runtime.CompilerServices;

public class AdsManager
{
	public static bool BannerAtLeft;
	public static readonly AdsManager Instance = new AdsManager ();

	static void Say (string unit = null, [CallerMemberName] string call = null)
	{
		Console.WriteLine ("AdsManager." + call + (unit == null ? "" : " " + unit));
	}

	public void initAdmobBanner (string id) { Say (id); }
	public void initAdmobRectangle (string id) { Say (id); }
	public void initAdmobBannerNative (string id) { Say (id); }
	public void initAdmobBannerCustom (string id) { Say (id); }
	public void initAdmobInterstitial (string id) { Say (id); }
	public void HideAdmobInterstitial () { Say (); }
	public void ShowInterstitail () { Say (); }
	public void showUnityInterstital () { Say (); }
	public void showBanner () { Say (); }
	public void hideBanner () { Say (); }
	public void showRectangle () { Say (); }
	public void hideRectangle () { Say (); }
	public void showNative () { Say (); }
	public void hideNative () { Say (); }
	public void showCSmartBanner () { Say (); }
	public void hideCSmartBanner () { Say (); }
}
