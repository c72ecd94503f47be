/*
 * Shows an interstitial for the given placement index unless ad removal has been bought
 * (RemoveAdds not 0).
 */
using UnityEngine;


public class _Ads_Manager : MonoBehaviour
{
    public static _Ads_Manager Instance;

    void Awake()
    {
        Instance = this;
    }
  

    public void ShowAds(int value)
    {
        if (DataManager.data.RemoveAdds == 0)
        {
            print("Ad Calling");

            ConsoliAds.Instance.ShowInterstitial(value);

        }
    }
}
