using UnityEngine;
using UnityEngine.SceneManagement;

public class RCC_ResetScene : MonoBehaviour {

	void Update () {
		//-> Resetting scene with r button
		if(Input.GetKeyUp(KeyCode.R)){
			// Reloads by build index, so the active scene must be in the build settings.
			SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
		}
	}

}
