/*
 * Loads the main menu scene as soon as any key or mouse button is held.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuStartManager : MonoBehaviour
{
    void FixedUpdate()
    {
		if (Input.anyKey){
		    SceneManager.LoadScene("Scene/MainMenu");
		}
    }
}
