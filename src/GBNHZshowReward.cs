/*
 * Loads a Heyzap rewarded ad when created and shows it if it becomes ready within a short window,
 * otherwise gives up. Awake starts a 3.5 second real-time countdown and fetches. Once t is under
 * 2, Update either shows the ad or, after t passes zero, tells btn's GBNHZbtnReward to end
 * loading, and in both cases destroys this object. The listener set in Start pauses on show, and
 * on hide it unpauses and grants the reward chosen by rewardType.
 */
using UnityEngine;
using UnityEngine.UI;
using Heyzap;
public class GBNHZshowReward : MonoBehaviour
{
    public GameObject btn;
    public int rewardType;
    bool isPause;
    float t = 0;
    bool showOnEnable = true;
    float loadtime = 3.5f;
    float updatetime = 10000;
    void Awake()
    {
        loadtime = 3.5f;
        updatetime = 10000;
        ShowReward();
    }
   
    void Start()
    {
        HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag) {
            if (adState.Equals("show"))
            {
                PauseOn();
            }
            if (adState.Equals("hide"))
            {
                PauseOff();
                // rewardType 0 adds 100 coins to the Shop object and saves them. The value is read
                // when the ad hides, so it must be set before then.
                if(rewardType == 0)
                {
                    // 100 coins
                    GameObject.Find("Shop").GetComponent<Shop>().YourMoney += 100;
                    GameObject.Find("Shop").GetComponent<Shop>().Save();
                }
                else if (rewardType == 1)
                {
                }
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
        HZIncentivizedAd.SetDisplayListener(listener);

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
    public void ShowReward()
    {
        t = loadtime;

        HZIncentivizedAd.Fetch();
    }
    void Update()
    {
        t -= Time.unscaledDeltaTime;
        // With loadtime 3.5, availability is polled from 1.5 to 3.5 seconds after loading starts.
        if (t < 2)
        {
            if (t<0)
            {
                btn.GetComponent<GBNHZbtnReward>().EndLoading();
                Destroy(gameObject);
            }
            if (HZIncentivizedAd.IsAvailable())
            {             
                t = updatetime;
                
                HZIncentivizedAd.Show();
                btn.GetComponent<GBNHZbtnReward>().EndLoading();
                Destroy(gameObject);
            }
        }
    }
}
