/*
 * Plays songs from one scene-persistent object: Awake keeps a single instance, Update restarts the
 * current clip whenever the AudioSource is idle, and changeMusic steps to the next song.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {

    private static MusicManager instance = null;

    public AudioClip[] songs;
    public int currentSong;


    /// <summary>
    /// The first instance survives scene loads; any later copy destroys itself at once, and the
    /// return keeps it from taking the static slot.
    /// </summary>
    void Awake()
    {
        if (instance != null)
        {
            DestroyImmediate(gameObject);
            return;
        }
        else
        {
            DontDestroyOnLoad(gameObject);
        }

        instance = this;
    }

    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        if (!GetComponent<AudioSource>().isPlaying)
        {
            // Wraps the index into range, e.g. currentSong 5 with 3 songs gives 2.
            currentSong = currentSong % (songs.Length);
            GetComponent<AudioSource>().clip = songs[currentSong];
            GetComponent<AudioSource>().Play();
        }
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    public void pauseMusic()
    {
        gameObject.GetComponent<AudioSource>().enabled = false;
    }

    public void resumeMusic()
    {
        gameObject.GetComponent<AudioSource>().enabled = true;
    }

    public void changeMusic()
    {
        GetComponent<AudioSource>().Stop();
        // With 3 songs, index 2 wraps back to 0.
        if (currentSong < (songs.Length-1))
        {
            currentSong++;
        }
        else
        {
            currentSong = 0;
        }
        GetComponent<AudioSource>().clip = songs[currentSong];
        GetComponent<AudioSource>().Play();
    }
}
