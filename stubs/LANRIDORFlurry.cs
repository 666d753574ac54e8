// Stand-in for the LANRIDORFlurry analytics plug-in's component (not its code): each event is
// printed instead of being sent.
using UnityEngine;

public class LANRIDORFlurry : MonoBehaviour
{
    public void pSetEventStr(string eventName)
    {
        Debug.Log("Flurry event: " + eventName);
    }

    public void pSetEventKeyVal(string eventName, string value)
    {
        Debug.Log("Flurry event: " + eventName + " = " + value);
    }
}
