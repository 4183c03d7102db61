/*
 * Keeps one persistent sound-effect player across scenes; playSound swaps soundToPlay into the
 * AudioSource and restarts it, cutting off any clip already playing.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    private static SoundManager instance = null;

    public AudioClip soundToPlay;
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
    }

   /// <summary>
   /// Clears the slot only when the registered instance goes, so a destroyed duplicate leaves it
   /// intact.
   /// </summary>
   void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    public void playSound()
    {
        GetComponent<AudioSource>().clip = soundToPlay;
        GetComponent<AudioSource>().Play();
    }

}
