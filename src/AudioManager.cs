/*
 * Routes menu UI events to audio by setting the mixer's background-volume parameter and playing
 * the click or cancel sound sources.
 */
using UnityEngine;
using UnityEngine.Audio;


public class AudioManager : MonoBehaviour
{
	[SerializeField]
	private AudioSource fundoMusical;
	[SerializeField]
	private AudioSource clique;
	[SerializeField]
	private AudioSource cancela;
	public AudioMixer audioMixer;

	public void VolumeBGM(float volumeBGM)
	{
		audioMixer.SetFloat("volumeBGM", volumeBGM);
	}

	public void ClicarBotao()
	{
	    clique.Play();
	}

	public void CancelarBotao()
	{
	    cancela.Play();
	}
}
