/*
 * Schedules Heyzap interstitials on a real-time countdown t and pauses the game while one is on
 * screen. Show arms the countdown for loadtime seconds, and Update shows an ad once t falls below
 * zero and one is available, then waits updatetime seconds before the next. The display listener
 * set in Awake calls PauseOn on show, and calls PauseOff and starts a new fetch on hide.
 */
using UnityEngine;
using UnityEngine.UI;
using Heyzap;
public class GBNHZshow : MonoBehaviour
{
    public float t = 0;
    /// <summary>
    /// isPause records that the game was already paused before the ad, so PauseOff restores the
    /// paused state instead of resuming.
    /// </summary>
    bool isPause;
    public bool showOnEnable = true;
    public float loadtime = 1;
    public float updatetime = 120;
    void Awake()
    {
        HZInterstitialAd.AdDisplayListener listener = delegate (string adState, string adTag) 
        {
            if (adState.Equals("show"))
            {
                // An ad was shown: pause the game
                PauseOn();
            }
            if (adState.Equals("hide"))
            {

                PauseOff();

                // The ad was hidden: resume gameplay and fetch the next one
                HZInterstitialAd.Fetch();
            }
            if (adState.Equals("click"))
            {
            }
            if (adState.Equals("failed"))
            {                
            }
            if (adState.Equals("available"))
            {
            }
            if (adState.Equals("fetch_failed"))
            {
            }
            if (adState.Equals("audio_starting"))
            {                
            }
            if (adState.Equals("audio_finished"))
            {
            }
        };
        // Sets the global ad display listener
        HZInterstitialAd.SetDisplayListener(listener);
    }
    void OnEnable()
    {
        t = updatetime;

        if (showOnEnable)
            Show();
        HZInterstitialAd.Fetch();
    }
    void PauseOn()
    {
        if (Time.timeScale == 0)
        {
            isPause = true;
        }
        Time.timeScale = 0;
        AudioListener.volume = 0;
    }
    void PauseOff()
    {
        Time.timeScale = 1;
        if (isPause)
        {
            Time.timeScale = 0;
            isPause = false;
        }
        AudioListener.volume = 1;
    }
    public void Show()
    {
        Debug.Log("Show ADS");
        t = loadtime;
    }
    public void ShowNow()
    {
        Debug.Log("Show ADS");
        if (HZInterstitialAd.IsAvailable())
        {
            t = updatetime;

            HZInterstitialAd.Show();
        }
    }
    void Update()
    {
        // Using unscaledDeltaTime keeps the countdown running while timeScale is zero.
        t -= Time.unscaledDeltaTime;
        if (t<0)
        {
            if (HZInterstitialAd.IsAvailable())
            {
                t = updatetime;
               
                HZInterstitialAd.Show();
            }
            // If no ad arrives in time, the wait restarts: with loadtime 1, t is reset to
            // updatetime once it drops below -1.2.
            if (t<-loadtime*1.2f)
            {
                t = updatetime;
            }
        }
    }
}
