// Stand-in for the ad service: it shows no ad and prints a line for each ad asked for.
public class AdmobScript
{
    public static AdmobScript instance = new();

    public static void BannerTL() => Console.WriteLine("ad: banner top-left");

    public void showInterstitial() => Console.WriteLine("ad: interstitial");
}
