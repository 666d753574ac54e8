using UnityEngine;

/// <summary>
/// The Menu scene's counterpart of GameManager: shows each level's stars, locks the levels past
/// "levelMax", and turns the "sound" setting that GameManager reads.
/// </summary>
public class MenuManager : MonoBehaviour
{
    public LevelButton[] LevelButtons;

    void Start()
    {
        foreach (LevelButton level in LevelButtons)
        {
            // Level 1 is always open.
            if (level.LevelNumber == 1 || level.LevelNumber <= PlayerPrefs.GetInt("levelMax"))
            {
                level.SetStars(PlayerPrefs.GetInt("levelStars" + level.LevelNumber));
            }
            else
            {
                level.SetStars(-1);
            }
        }
    }

    public void ButtonSound()
    {
        PlayerPrefs.SetInt("sound", PlayerPrefs.GetInt("sound") == 1 ? 0 : 1);
    }
}
