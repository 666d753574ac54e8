/*
 * Counts Life down each frame in scaled or unscaled seconds and destroys its GameObject once Life
 * drops below zero.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour
{
    public float Life = 1;
    public bool IsUnscaledTimer = false;
    void Update()
    {
        if (IsUnscaledTimer)
        {
            Life -= Time.unscaledDeltaTime;
        }
        else
        {
            Life -= Time.deltaTime;
        }

        if (Life < 0)
        {
            Destroy(gameObject);
        }
        
    }
}
