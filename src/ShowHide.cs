/*
 * Each frame, shows btn1 and btn2 while any object in menu is active and hides them otherwise.
 */
using UnityEngine;

public class ShowHide : MonoBehaviour
{
    public GameObject[] menu;
    public GameObject btn1, btn2;
    bool anyMenuActive;
    int i;
    void Update()
    {
        anyMenuActive = false;
        foreach (GameObject g in menu) 
            if (g.activeSelf)anyMenuActive = true;

        if (anyMenuActive)
        {
            // Checking activeSelf first skips the SetActive call when the state already matches.
            if (!btn1.activeSelf)
                btn1.SetActive(true);
            if (!btn2.activeSelf)
                btn2.SetActive(true);
        } else
        {
            if (btn1.activeSelf)
                btn1.SetActive(false);
            if (btn2.activeSelf)
                btn2.SetActive(false);
        }

    }
}
