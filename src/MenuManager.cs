/*
 * Main menu button handlers that switch between the main, settings and credits panels by toggling
 * which GameObject is active, and quit the application.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
	public GameObject menuPrincipal;
	public GameObject creditos;
    public GameObject menuConfig;

	public void SairDoJogo()
	{
		// Application.Quit has no effect in the editor, so the print confirms the call there.
		Application.Quit();
		print("Saiu do jogo... Supostamente...");
	}

    public void AbrirConfig()
    {
        menuPrincipal.SetActive(false);
        menuConfig.SetActive(true);
    }

	public void FecharConfig()
    {
        menuConfig.SetActive(false);
        menuPrincipal.SetActive(true); 
    }



	public void AbrirCreditos()
    {
        menuPrincipal.SetActive(false);
        creditos.SetActive(true);
    }

	public void FecharCreditos()
	{
		creditos.SetActive(false);
        menuPrincipal.SetActive(true);
	}
}
