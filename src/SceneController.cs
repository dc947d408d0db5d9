using UnityEngine.SceneManagement;
using UnityEngine;


public class SceneController : MonoBehaviour {




    public SceneController() {
    }


    // Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

     
     // Loads a Scene

    public void LoadByIndex( int sceneIndex) {
       Debug.Log("Click.");
       SceneManager.LoadScene(sceneIndex);
    }
    
}
