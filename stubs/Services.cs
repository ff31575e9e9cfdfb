// Stand-ins for the outside services that the game's scripts call: analytics, the G+ buttons and the
// interstitial ad network. None of them is here; each only logs what it is asked to do.
using UnityEngine;

public class Analytics
{
    /// <summary>
    /// There without any scene object.
    /// </summary>
    public static Analytics gua = new Analytics();

    public void sendEventHit(string eventCategory, string eventAction, string eventLabel, long eventValue) =>
        Debug.Log("Analytics hit " + eventCategory + "/" + eventAction + "/" + eventLabel + "/" + eventValue);
}

public class PlusButtonsAPIExample : MonoBehaviour
{
    public static PlusButtonsAPIExample mee;

    void Awake()
    {
        mee = this;
    }

    public void CreatePlusButtons() => Debug.Log("G+ buttons created");

    public void HideButtons() => Debug.Log("G+ buttons hidden");
}

/// <summary>
/// Put on the gameConfigs object, which sends itself "showInterstitial".
/// </summary>
public class InterstitialAds : MonoBehaviour
{
    void showInterstitial() => Debug.Log("Interstitial ad shown");
}
