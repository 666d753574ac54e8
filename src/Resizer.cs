using UnityEngine;
using UnityEngine.UI;

public class Resizer : MonoBehaviour
{
    public GameObject[] btn;
    Vector3[] vbtn;
    //current width, height and ratio
    float cw, ch, ck;
    //reference width and height ratio
    public float w = 4, h= 3;
    float k = 1;


    public void ResizeGUI()
    {
        // With a 4:3 reference (k ≈ 1.333) on a 16:9 screen (ck ≈ 1.778), x is multiplied by
        // 1.333.
        k = w / h;
        cw = Screen.width;
        ch = Screen.height;
        ck = cw / ch;

        //Resize X
        for (int i = 0; i < btn.Length; i++)
        {
            btn[i].transform.position = new Vector3(vbtn[i].x * ck/k, vbtn[i].y, vbtn[i].z);
        }
    }

    public void Awake()
    {
        // Original positions are kept so repeated ResizeGUI calls scale from them and don't
        // compound.
        vbtn = new Vector3[btn.Length];
        //save defined start positions
        for (int i = 0; i < btn.Length; i++)
        {
            vbtn[i] = btn[i].transform.position;
        }
        ResizeGUI();
    }
    //Some shortcuts
    public void Update()
    {              
        if (Input.GetKeyDown(KeyCode.U)) {ResizeGUI();}
    }

}
