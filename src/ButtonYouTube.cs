/*
 * Opens a fixed channel web page when a UI button calls it.
 */
using UnityEngine;

public class ButtonYouTube : MonoBehaviour
{
    public void OpenUrlYouTube()
    {
        Application.OpenURL("https://video.example/channel/example-channel?sub_confirmation=1");
    }
}
