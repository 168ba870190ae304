/*
 * Initializes Unity Ads once at start with the Android game id and the test-mode flag, but only if
 * ads are supported and not yet initialized.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsInit : MonoBehaviour 
{
    [SerializeField] private bool testMode;

    [SerializeField] private string androidGameId = "YOUR_ANDROID_GAME_ID";
    [SerializeField] private string iosGameId = "YOUR_IOS_GAME_ID";

    void Start()
    {
        if (Advertisement.isSupported && !Advertisement.isInitialized)
        {
            Advertisement.Initialize(androidGameId, testMode);
        }
    }
}
