/*
 * Loads the scene named Game, or quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Levelmanager : MonoBehaviour {

	public void OnwhacaMole(){
		SceneManager.LoadScene ("Game");
	}

	public void endgame(){
		Application.Quit ();
	}
}
