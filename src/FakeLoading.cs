/*
 * Fills a progress bar and a percentage text over a time that advances at a randomly changing
 * rate, then loads the Menu scene once that time passes FakeLoadingTime.
 */
using UnityEngine;
using UnityEngine.UI;

public class FakeLoading : MonoBehaviour
{
    public Image ProgressBar;
    public Text Progress;

    float percent;
    float time;
    float speed;
    float speedTimer;

    public float FakeLoadingTime = 3;

    void Awake()
    {
        time = 0;
    }

    void Update()
    {
        // The speed is re-rolled whenever this passes 1, which is roughly every 0.67 to 4 seconds;
        // until the first re-roll, speed is 0 and the bar does not move.
        speedTimer += Time.deltaTime * Random.Range(0.25f,1.5f);
        if (speedTimer > 1f)
        {
            speed = Random.Range(0.1f, 3f);
            speedTimer = 0;
        }
        time += Time.deltaTime * speed;

        percent = time / FakeLoadingTime;
        ProgressBar.fillAmount = percent;
        Progress.text = "LOADING..." + ((int)(100 * percent)).ToString() + "%";

        if (time > FakeLoadingTime)
        {
            Application.LoadLevel("Menu");
        }
    }
}
