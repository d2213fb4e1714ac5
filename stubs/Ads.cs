// Stand-ins for the ad services: each only counts the interstitials asked for.
public class AdmobAddsCalling {
	public static int shown;
	public static void showInterstitail() { shown++; }
}

public class AdMediator {
	public static int shown;
	public static void showInterstitial() { shown++; }
}
