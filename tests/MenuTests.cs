/*
 * Presses the buttons of the MenuGato and Ending scenes through Play and checks the loaded scene,
 * the active panels, the sounds played, the mixer value and the quit flag.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void JogarLoadsTheStreet()
    {
        // No wait follows the press, so Game.scene must already read Street when the command
        // returns.
        Play.Scene("MenuGato", "press Jogar");
        Assert.Equal("Street", Game.scene);
    }

    [Fact]
    public void SettingsOpenWithTheClickAndCloseWithTheCancelSound()
    {
        Play.Scene("MenuGato", "press Config");
        Assert.True(Play.Find("Menu Config").activeSelf);
        Assert.False(Play.Find("Menu Principal").activeSelf);
        Assert.True(Play.Get<AudioSource>("Clique").isPlaying);
        // Only the click sound has played so far. The cancel sound is checked after the panel
        // closes.
        Assert.False(Play.Get<AudioSource>("Cancela").isPlaying);
        Play.Commands("press FecharConfig");
        Assert.False(Play.Find("Menu Config").activeSelf);
        Assert.True(Play.Find("Menu Principal").activeSelf);
        Assert.True(Play.Get<AudioSource>("Cancela").isPlaying);
    }

    [Fact]
    public void CreditsOpenAndClose()
    {
        Play.Scene("MenuGato", "press Creditos");
        Assert.True(Play.Find("Creditos").activeSelf);
        Assert.False(Play.Find("Menu Principal").activeSelf);
        Play.Commands("press FecharCreditos");
        Assert.False(Play.Find("Creditos").activeSelf);
        Assert.True(Play.Find("Menu Principal").activeSelf);
    }

    [Fact]
    public void VolumeSliderSetsTheMixer()
    {
        Play.Scene("MenuGato", "press Config", "press VolumeBGM -20");
        // The stub's GetFloat returns true only for a name that has been set, and the slider's -20
        // comes back unchanged.
        Assert.True(Play.Get<AudioManager>("AudioManager").audioMixer.GetFloat("volumeBGM", out float volume));
        Assert.Equal(-20, volume);
    }

    [Fact]
    public void SairQuits()
    {
        Play.Scene("MenuGato", "press Sair");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void EndingMenuButtonLoadsTheMenu()
    {
        Play.Scene("Ending", "press Menu");
        Assert.Equal("MenuGato", Game.scene);
    }
}
