/*
 * Scales the sibling EventSystem's pixel drag threshold to screen density at startup, so a drag
 * needs similar physical travel on any screen.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragCorrector : MonoBehaviour
{
    public int dragTH;
    public int baseTH = 6;
    public int basePPI = 30;

    // Use this for initialization
    void Start()
    {
        // At 300 dpi, 6 * 300 / 30 gives 60 pixels; dpi is cut to an int before multiplying.
        dragTH = baseTH * (int)Screen.dpi / basePPI;
        EventSystem es = GetComponent<EventSystem>();
        if (es)
        {
            es.pixelDragThreshold = dragTH;
        }
    }

    void Update()
    {
        print(Screen.dpi);
    }
}
