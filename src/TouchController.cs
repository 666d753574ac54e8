using UnityEngine;

/// <summary>
/// The touch control: a touch release fires one arrow from ForArrows and hands the view to the arrow
/// camera. Bullet, LookAtCamera and GeneralScript do the rest.
/// </summary>
public class TouchController : MonoBehaviour
{
    public void ButtonShoot()
    {
        GeneralScript GS = GeneralScript.Instance;
        // One arrow at a time, and none while time is stopped by a pause, a win or a loss.
        if (GS.isCameraArrow || Time.timeScale == 0)
        {
            return;
        }
        Destroy(GameObject.Find("PointC(Clone)"));
        Instantiate(GS.ShootPrefab);
        GS.Camera1.SetActive(false);
        GS.Camera2.SetActive(true);
        GS.isCameraArrow = true;
    }
}
