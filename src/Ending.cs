/*
 * Button handler that loads the menu scene from the ending.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Ending : MonoBehaviour
{
   public void BackToMenu()
   {
      SceneManager.LoadScene("MenuGato");
   }
}
