// Stand-in for the ad services (not rebuilt): each call prints one line and shows nothing.
using System;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager();

	public void ShowInterstitial() => Console.WriteLine("ads: ShowInterstitial");
	public void ShowBannerAtTop() => Console.WriteLine("ads: ShowBannerAtTop");
	public void ShowUnityAddAndHeyzapp() => Console.WriteLine("ads: ShowUnityAddAndHeyzapp");
	public void nativeaddLarge() => Console.WriteLine("ads: nativeaddLarge");
	public void Nativealargedestroy() => Console.WriteLine("ads: Nativealargedestroy");
	public void HideBanner() => Console.WriteLine("ads: HideBanner");
}
