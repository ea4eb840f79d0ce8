/*
 * Internal contract for interstitial ads: load by API key and spot, show by spot, dismiss, and
 * toggle auto-reload.
 */
namespace NendUnityPlugin.Platform
{
    internal interface NendAdInterstitialInterface
    {
        void LoadInterstitialAd(string apiKey, string spotId, bool isOutputLog);

        void ShowInterstitialAd(string spotId);

        void DismissInterstitialAd();

        void SetAutoReloadEnabled(bool enabled);
    }
}
