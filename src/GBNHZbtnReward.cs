using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The reward button: its click makes a GBNHZshowReward, which loads and shows the rewarded video,
/// and the button waits until that object calls EndLoading.
/// </summary>
public class GBNHZbtnReward : MonoBehaviour
{
    public GameObject prefab;

    public void ButtonReward()
    {
        GameObject reward = (GameObject)Instantiate(prefab);
        reward.GetComponent<GBNHZshowReward>().btn = gameObject;
        GetComponent<Button>().interactable = false;
    }

    public void EndLoading()
    {
        GetComponent<Button>().interactable = true;
    }
}
