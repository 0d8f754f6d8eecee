/*
 * Initializes the Immersv SDK on Awake; only after init succeeds does it subscribe to ad-ready and
 * ad-complete events and load an ad. _isSDKReady turns true when an ad is ready and false once one
 * completes, and startAdsVR starts an ad only while it is true. Each completed ad triggers a
 * reload and exits the current level.
 */
using System;
using Immersv;
using UnityEngine;

public class IMMManager : MonoBehaviour
{
    private bool _isSDKReady = false;
    private static Action<string> ac;
    // The handlers on the SDK's static events, removed when this manager is destroyed.
    private Action initSuccess, adReady;
    private Action<string> initFailure;
    private Action<AdViewResult> adComplete;



    private void Awake()
    {
        PrepareSDK();
    }

    private void OnDestroy()
    {
        // The handlers are kept in fields because removing a new lambda would not detach the ones
        // subscribed.
        ImmersvSDK.OnInitSuccess -= initSuccess;
        ImmersvSDK.OnInitFailure -= initFailure;
        ImmersvSDK.Ads.OnAdReady -= adReady;
        ImmersvSDK.Ads.OnAdComplete -= adComplete;
    }

    private void PrepareSDK()
    {
        ImmersvSDK.OnInitSuccess += initSuccess = () =>
        {
            if (ImmersvSDK.Ads.IsAdReady == true)
            {
            }
            ImmersvSDK.Ads.OnAdReady += adReady = () =>
            {
                _isSDKReady = true;
            };
            ImmersvSDK.Ads.LoadAd(PLACEMENT_ID);

            ImmersvSDK.Ads.OnAdComplete += adComplete = (adViewResult) =>
            {
                _isSDKReady = false;
                // Reloading straight away means the next OnAdReady can set _isSDKReady true again.
                ImmersvSDK.Ads.LoadAd(PLACEMENT_ID);  //setea el campo, es necesario esto
                if (adViewResult.BillableCriteriaMet)
                {
                }

                levelControllerFinishLevel();
                return;
            };
        };
        ImmersvSDK.OnInitFailure += initFailure = (obj) =>
        {
        };

        ImmersvSDK.Init(APPLICATION_ID);
    }

    public bool adsReady()
    {
        return _isSDKReady;
    }

    public void startAdsVR()
    {
        if (_isSDKReady == true)
        {
            ImmersvSDK.Ads.StartAd();
        }
    }
    private void levelControllerFinishLevel()
    {
        // If the scene has no GenericLevelController, the ad ends without leaving the level.
        GenericLevelController lc = GameObject.FindObjectOfType<GenericLevelController>();
        if (lc != null)
        {
            lc.exitActualLevel();
        }
    }


    private const string APPLICATION_ID = "YOUR_IMMERSV_APPLICATION_ID";
    private const string PLACEMENT_ID = "YOUR_IMMERSV_PLACEMENT_ID";
}
