/*
 * Returns to scene 0 when this object is clicked or 30 seconds after it is enabled, whichever
 * comes first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class ResetScene: MonoBehaviour
{


    private void OnEnable()
    {
        // The countdown restarts each time the object is enabled.
        StartCoroutine(ResetCountDown());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnMouseDown()
    {
        
        SceneManager.LoadSceneAsync(0);
    }
    IEnumerator ResetCountDown()
    {
        yield return new WaitForSeconds(30);
        SceneManager.LoadSceneAsync(0);
    }
    
}
