/*
 * Loads the scene with the given build index when LoadByIndex is called.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class LoadScreenOnClick : MonoBehaviour {

    public LoadScreenOnClick() {
    }


    public void LoadByIndex( int sceneIndex) {
        Debug.Log("Click.");
        SceneManager.LoadScene(sceneIndex);
    }
    
}
