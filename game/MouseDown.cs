/*
 * Logs a debug message in each frame where the primary mouse button goes down.
 */
using UnityEngine;

public class MouseDown : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Debug.Log("mouse down");
        }
    }
}
