using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

/// <summary>
/// Gestiona los anuncios que nos da lugar a conseguir dinero en los niveles.
/// </summary>
public class UAManager : MonoBehaviour
{
    private bool adsTestMode = false;

    [SerializeField]
    private string rewardID = "rewardedVideoZone";
    [SerializeField]
    private string defaultID = "defaultZone";
    [SerializeField]
    private string unityAdsGameId = "YOUR_UNITY_ADS_GAME_ID";

    void Awake()
    {
        Advertisement.Initialize(unityAdsGameId, adsTestMode);
    }

    void Start()
    {
        // This runs again only if the SDK still reports not initialized after Awake.
        if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize(unityAdsGameId, adsTestMode);
        }
    }

    /// <summary>
    /// Indica si el anuncio de tipo rewarded está o no disponible.
    /// </summary>
    /// <returns>Verdadero si está disponible. Falso en caso contrario.</returns>
    public bool adsReadyRewarded()
    {
        return Advertisement.IsReady(rewardID);
    }

    /// <summary>
    /// Indica si el anuncio por defecto está o no disponible.
    /// </summary>
    /// <returns>Verdadero si está disponible. Falso en caso contrario.</returns>
    public bool adsReadyDefault()
    {
        return Advertisement.IsReady(defaultID);
    }

    /// <summary>
    /// Muestra el anuncio rewarded si está disponible o, si no, el anuncio por defecto.
    /// </summary>
    public void showAds()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = AdsCallbackHandler;

        // Rewarded is preferred. If neither zone is ready, nothing is shown, the callback never
        // runs and the level is not exited.
        if (adsReadyRewarded())
        {
            Advertisement.Show(rewardID, options);
        }
        else if (adsReadyDefault())
        {
            Advertisement.Show(defaultID, options);
        }
    }

    /// <summary>
    /// Método de resultados al visualizar el anuncio.
    /// </summary>
    /// <param name="results">FAILED, SKIPPED, FINISHED son las posibilidades resultantes de ejecutar el método showAds().</param>
    void AdsCallbackHandler(ShowResult results)
    {
        switch (results)
        {
            case ShowResult.Finished:
                break;

            case ShowResult.Skipped:
                break;

            case ShowResult.Failed:
                break;
        }

        // Every result, whether finished, skipped or failed, ends in leaving the level.
        levelControllerFinishLevel();
    }


    /// <summary>
    /// Corrutina que cambia el timeScale mientras está visible el anuncio. No funciona del todo bien.
    /// </summary>
    IEnumerator WaitForAd()
    {
        // Save the scale so it can be restored when the ad closes.
        float currentTimeScale = Time.timeScale;
        Time.timeScale = 0f;

        // Wait one frame so isShowing can become true before the loop checks it.
        yield return null;

        while (Advertisement.isShowing)
            yield return null;

        Time.timeScale = currentTimeScale;
    }

    private void levelControllerFinishLevel()
    {
        // Uses the first active controller found. If there is none, nothing happens.
        GenericLevelController lc = GameObject.FindObjectOfType<GenericLevelController>();
        if (lc != null)
        {
            lc.exitActualLevel();
        }
    }
}
