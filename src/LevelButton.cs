/*
 * A level-select button. LoadLevel stores LevelNumber as levelCurrent, passes it to
 * pSetEventKeyVal on the LANRIDORFlurry object and loads the Game scene. SetStars either shows a
 * locked look for -1 or lights n of three stars.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour
{
    public int LevelNumber;
    public Text TextLevelNumber;
    public Sprite SpriteButtonOpened;
    public Sprite SpriteButtonLocked;
    public GameObject[] StarsOpened;
    public GameObject[] StarsLocked;

    public void LoadLevel()
    {
        // Clears any pause or result freeze left over from a previous scene.
        Time.timeScale = 1;
        //Магическо. Запоминаем, какой уровень хотим загрузить.
        PlayerPrefs.SetInt("levelCurrent", LevelNumber);

        //Flurry Process
        GameObject.Find("LANRIDORFlurry").GetComponent<LANRIDORFlurry>().pSetEventKeyVal("Tap Level Button", LevelNumber.ToString());

        Debug.Log("<color=yellow><b>Уровень " + LevelNumber + " загружен</b></color>");
        Application.LoadLevel("Game");
    }

    public void SetStars(int n)
    {
        // -1 marks a locked level: all six star objects are hidden, the Button component is
        // disabled and the number text is emptied.
        if (n == -1)
        {
            GetComponent<Image>().sprite = SpriteButtonLocked;
            for (int i = 0; i < 3; i++)
            {
                StarsOpened[i].SetActive(false);
                StarsLocked[i].SetActive(false);
            }
            GetComponent<Button>().enabled = false;
            TextLevelNumber.text = string.Empty;
        }
        else
        {
            GetComponent<Image>().sprite = SpriteButtonOpened;
            // For n = 2, locked stars 0 and 1 are hidden, opened stars 0 and 1 are shown and
            // opened star 2 is hidden. For n = 0, all opened stars are hidden and the locked stars
            // are left as they are.
            for (int i = 0; i <= n - 1; i++)
            {
                StarsLocked[i].SetActive(false);
            }
            for (int i = 0; i < n; i++)
            {
                StarsOpened[i].SetActive(true);
            }
            for (int i = n; i < 3; i++)
            {
                StarsOpened[i].SetActive(false);
            }
            TextLevelNumber.text = LevelNumber.ToString();
        }
    }
}
