/*
 * Tests the three managers on bare scene objects, sending Awake and Start by hand through
 * SceneTest. Music is expected to pick, step through and wrap its song list and to pause and
 * resume by Update. Sound is expected to play its clip. A second copy of any manager is expected
 * to remove its own object while the first copy lives.
 */
using UnityEngine;
using Xunit;

public class ManagerTests : SceneTest
{
    [Fact]
    public void MusicPlaysChangesAndWrapsPausesAndResumes()
    {
        MusicManager music = Make<MusicManager>();
        AudioSource source = music.gameObject.AddComponent<AudioSource>();
        music.songs = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
        // Index 4 is past the three songs; the test expects Update to land on songs[1], as 4 mod 3
        // does.
        Wake(music).currentSong = 4;
        music.gameObject.SendMessage("Update");
        Assert.Same(music.songs[1], source.clip);
        Assert.True(source.isPlaying);
        music.changeMusic();
        Assert.Same(music.songs[2], source.clip);
        // From the last song, changing wraps back to the first.
        music.changeMusic();
        Assert.Same(music.songs[0], source.clip);
        Assert.True(source.isPlaying);
        music.pauseMusic();
        // Pausing shows only after the next Update.
        music.gameObject.SendMessage("Update");
        Assert.False(source.isPlaying);
        music.resumeMusic();
        music.gameObject.SendMessage("Update");
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void PlaySoundPlaysItsClip()
    {
        SoundManager sound = Wake(Make<SoundManager>());
        AudioSource source = sound.gameObject.AddComponent<AudioSource>();
        sound.soundToPlay = new AudioClip();
        sound.playSound();
        Assert.Same(sound.soundToPlay, source.clip);
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void EachManagerKeepsOnlyItsFirstCopy()
    {
        OnlyTheFirstStays<MusicManager>();
        OnlyTheFirstStays<PopUpManager>();
        OnlyTheFirstStays<SoundManager>();
    }

    void OnlyTheFirstStays<T>() where T : MonoBehaviour, new()
    {
        // Each type leaves its live objects for Dispose to destroy.
        T first = Wake(Make<T>());
        Assert.False(Wake(Make<T>()).gameObject);
        Assert.True(first.gameObject);
        // Once the first copy is gone, a new copy is kept.
        Object.DestroyImmediate(first.gameObject);
        Assert.True(Wake(Make<T>()).gameObject);
    }
}
