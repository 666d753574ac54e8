/*
 * Drives the game scene's popups and scene changes. The buttons reset Time.timeScale to 1 before
 * loading a scene. Win and Lose freeze time and swap the game popup for a result popup, and Win
 * also records stars, unlocks the next level in PlayerPrefs and asks GeneralScript to save money.
 * Level progress is read and written through the levelCurrent and levelMax keys, which the level
 * buttons and GeneralScript also use.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameManager : MonoBehaviour
{
    [Header("Игровые параметры")]
    [Header("GUI")]
    public GameObject PopupGame;
    public GameObject PopupPause;
    public GameObject PopupWin;
    public GameObject PopupLose;
    public GameObject PopupShop;

    public GameObject[] StarsEnabled;
    public GameObject[] StarsDisabled;
    public GameObject[] Bottles;

    public Text TextScores;

    GameObject pointy;

    [Header("Главная камера")]
    public Camera CameraMain;
    public AudioListener CameraAudioListener;

    public int id;

    public GameObject ArrowCamera;
    public GameObject TouchContoller;

    [Header("Звуки")]
    float ftimer;

    public void OpenGameURL(string sURL)
    {
        Application.OpenURL(sURL);
    }

    public void ButtonRestart()
    {
        // Win, Lose and pause leave the time scale at 0, and that value carries over into the next
        // loaded scene.
        Time.timeScale = 1;
        Application.LoadLevel("Game");
    }

    public void ButtonNextLevel()
    {
        Debug.Log("<color=yellow><b>Уровень " + (PlayerPrefs.GetInt("levelCurrent") + 1) + " загружен</b></color>");
        Time.timeScale = 1;
        // At the highest unlocked level, levelCurrent stays unchanged, so the same level is
        // reloaded.
        if (PlayerPrefs.GetInt("levelCurrent") < PlayerPrefs.GetInt("levelMax"))
        {
            PlayerPrefs.SetInt("levelCurrent", PlayerPrefs.GetInt("levelCurrent") + 1);
        }
        Application.LoadLevel("Game");
    }
    public void SoundPlay(string s)
    {
        // Plays the AudioSource on the object with exactly this name; that object must exist and
        // carry an AudioSource.
        GameObject.Find(s).GetComponent<AudioSource>().Play();
    }

    public void ButtonMainMenu()
    {
        Time.timeScale = 1;
        Application.LoadLevel("Menu");
    }

    public void ButtonPause(bool pauseOn)
    {
        if (pauseOn)
        {
            // Removes the spawned PointC clone before freezing time.
            pointy = GameObject.Find("PointC(Clone)");
            Destroy(pointy);

            Time.timeScale = 0;
            PopupPause.SetActive(true);

        }
        else
        {
            Time.timeScale = 1;
            PopupPause.SetActive(false);
        }
    }

    public void Win()
    {
        //Show
        GameObject.Find("GBNHZshow").GetComponent<GBNHZshow>().ShowNow();

        //Flurry Process
        GameObject.Find("LANRIDORFlurry").GetComponent<LANRIDORFlurry>().pSetEventStr("User Win");



        // Every win stores three stars for the current level.
        //Сохраняем результаты в PlayerPrefs
        PlayerPrefs.SetInt("levelStars" + PlayerPrefs.GetInt("levelCurrent"), 3);
        // Opens the next level, never past 21, the last one.
        int next = System.Math.Min(PlayerPrefs.GetInt("levelCurrent") + 1, 21);
        // For example, at levelCurrent 5 with levelMax 5, next is 6 and levelMax becomes 6;
        // replaying level 2 with levelMax 6 leaves levelMax alone.
        if (PlayerPrefs.GetInt("levelMax") < next)
        {
            PlayerPrefs.SetInt("levelMax", next);
        }
        // Writes the current Money to PlayerPrefs through the GeneralScript singleton.
        GeneralScript.Instance.Save();
        pointy = GameObject.Find("PointC(Clone)");
        Destroy(pointy);
        PopupGame.SetActive(false);

        Time.timeScale = 0;
        PopupWin.SetActive(true);
    }

    public void Lose()
    {
        //Flurry Process
        GameObject.Find("LANRIDORFlurry").GetComponent<LANRIDORFlurry>().pSetEventStr("User Lose");

        //Show
        GameObject.Find("GBNHZshow").GetComponent<GBNHZshow>().ShowNow();

        Time.timeScale = 0;
        PopupLose.SetActive(true);
        PopupGame.SetActive(false);
        pointy = GameObject.Find("PointC(Clone)");
        Destroy(pointy);
    }

    /// <summary>
    /// Undoes Lose's popup swap and time freeze, so play resumes where it stopped.
    /// </summary>
    public void RewardAndContinue()
    {
        PopupLose.SetActive(false);
        PopupGame.SetActive(true);
        Time.timeScale = 1;
    }

    void Awake()
    {
        // Starts unpaused. The listener is enabled only when the sound key equals 1, so a missing
        // key means silence.
        Time.timeScale = 1;

        //Тут включаем и выключаем звук
        CameraAudioListener.enabled = PlayerPrefs.GetInt("sound") == 1;
    }

    void Update()
    {
        // Pressing W or L triggers Win or Lose directly, without any bottle count.
        if (Input.GetKeyDown(KeyCode.W))
        {
            Win();
        }

        if (Input.GetKeyDown(KeyCode.L))
        {
            Lose();
        }
        
        // Uses unscaled time, so ftimer keeps growing while the game is frozen.
        ftimer += Time.unscaledDeltaTime;
    }
}
