/*
 * Pressing P saves a PNG of the screen to a Screenshots folder under the process's current
 * directory, named with the local date and time to the second.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScreenShot: MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.P))
        {
            TakeScreenshot();
        }
        
    }

    public void TakeScreenshot()
    {
        string folderPath = System.IO.Directory.GetCurrentDirectory() + "/Screenshots/";
        if (!System.IO.Directory.Exists(folderPath))
        {
            System.IO.Directory.CreateDirectory(folderPath);
        }

        string filename = "Screenshot_" + System.DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss") + ".png";

        // CaptureScreenshot writes the file at the end of the frame, so the file may not exist yet
        // when the path is logged.
        UnityEngine.ScreenCapture.CaptureScreenshot(System.IO.Path.Combine(folderPath, filename));
        Debug.Log(folderPath + filename);
    }
}
