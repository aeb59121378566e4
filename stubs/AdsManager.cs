// A plain stand-in of the game's ad service, which is not rebuilt here: the calls GameManager makes, each doing nothing.
public class AdsManager
{
    public static AdsManager Instance = new AdsManager();

    public void showBannerTopLeft() { }
    public void hideBannerTop() { }
    public void hidebannerBottomLeft() { }
    public void ShowAdmobUnityInterstitail() { }
    public void showbannerBottomeLeft() { }
    public void hideBannerTopLeft() { }
    public void showBannerTop() { }
    public void showUnityAdmobInterstitialHome() { }
}
