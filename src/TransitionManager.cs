/*
 * Button handler that starts the game by loading the Street scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TransitionManager : MonoBehaviour
{
    public void LoadGameScene()
    {
        SceneManager.LoadScene("Street");
        Debug.Log("Começou Jogo!");
    }
}
