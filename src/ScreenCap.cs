/*
 * Saves a five-times-resolution screenshot on Return, numbering files with a persisted PlayerPrefs
 * counter that then increments.
 */
using UnityEngine;

public class ScreenCap : MonoBehaviour
{
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            Application.CaptureScreenshot("Screen" + PlayerPrefs.GetInt("Screen") + ".png", 5);
            PlayerPrefs.SetInt("Screen", PlayerPrefs.GetInt("Screen") + 1);
        }
    }
}
