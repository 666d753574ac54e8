/*
 * Waits loadTimer seconds of real time, then shows a Heyzap interstitial tagged crosspromo,
 * fetches the next one and destroys its own object.
 */
using UnityEngine;
using UnityEngine.UI;
using Heyzap;
public class GBNHZCrosspromoShow : MonoBehaviour
{

    public float loadTimer = 1;
    void Start()
    {
        
    }

    void Update()
    {
        loadTimer -= Time.unscaledDeltaTime;
        if (loadTimer < 0)
        {
            HZInterstitialAd.ShowWithOptions(
           new HZShowOptions() { Tag = "crosspromo" });
            HZInterstitialAd.Fetch("crosspromo");
            Destroy(gameObject);
        }

    }
}
