/*
 * Shows a single popup canvas that survives scene loads, in two forms. DisplayPopUp shows an OK
 * button with whatever heading and message are already set, while displayApplicationQuitPopup
 * writes its own alert text and shows Yes and No instead. Each form plays this object's
 * AudioSource as it opens, and KillPopUp or OKPressed hides either one.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpManager : MonoBehaviour {

    private static PopUpManager instance = null;

    public Image okButton;
    public GameObject popUpCanvas;
    public Text popUpHeadingText;
    public Text popUpMessageText;
    public Image appQuitYesButton;
    public Image appQuitNoButton;

    /// <summary>
    /// Only the first instance is kept; duplicates from later scenes are destroyed before they can
    /// claim the static slot.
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
        // The canvas and texts are also kept across scene loads.
        DontDestroyOnLoad(gameObject);
        DontDestroyOnLoad(popUpCanvas);
        DontDestroyOnLoad(popUpHeadingText);
        DontDestroyOnLoad(popUpMessageText);
    }
    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    public void DisplayPopUp()
    {
        gameObject.GetComponent<AudioSource>().Play();
        // OK is switched back on, and Yes and No off, as the quit popup swaps them.
        okButton.gameObject.SetActive(true);
        appQuitYesButton.gameObject.SetActive(false);
        appQuitNoButton.gameObject.SetActive(false);
        popUpCanvas.SetActive(true);
    }
    public void KillPopUp()
    {
        popUpCanvas.SetActive(false);
    }
    public void OKPressed()
    {
        popUpCanvas.SetActive(false);
    }
    public void displayApplicationQuitPopup()
    {
        gameObject.GetComponent<AudioSource>().Play();
        appQuitNoButton.gameObject.SetActive(true);
        appQuitYesButton.gameObject.SetActive(true);
        okButton.gameObject.SetActive(false);
        popUpHeadingText.text = "Alert";
        popUpMessageText.text = "Are you sure you want to quit this game?";
        popUpCanvas.SetActive(true);
    }
    public void quiGame()
    {
        Application.Quit();
    }
}
