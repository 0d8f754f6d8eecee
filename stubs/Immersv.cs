// Stand-in for the Immersv VR ads SDK (Immersv): no ad is fetched or shown. Init succeeds at once,
// LoadAd makes an ad ready and StartAd completes it, never billable.
using System;

namespace Immersv
{
    public class AdViewResult
    {
        public bool BillableCriteriaMet { get; internal set; }
    }

    public class ImmersvAds
    {
        public bool IsAdReady { get; private set; }

        public event Action OnAdReady;
        public event Action<AdViewResult> OnAdComplete;

        public void LoadAd(string placementId)
        {
            IsAdReady = true;
            OnAdReady?.Invoke();
        }

        public void StartAd()
        {
            if (!IsAdReady)
                return;
            IsAdReady = false;
            OnAdComplete?.Invoke(new AdViewResult());
        }
    }

    public static class ImmersvSDK
    {
        public static ImmersvAds Ads { get; private set; } = new ImmersvAds();

        public static event Action OnInitSuccess;
        // Never raised here: the stand-in's init does not fail.
        public static event Action<string> OnInitFailure;

        public static void Init(string applicationId) => OnInitSuccess?.Invoke();

        internal static void Reset()
        {
            OnInitSuccess = null;
            OnInitFailure = null;
            Ads = new ImmersvAds();
        }
    }
}
