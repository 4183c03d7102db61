/*
 * Drives the popup manager with a canvas, three button images and two texts, starting from the
 * same state as the example: canvas, Yes and No hidden. Shown() reads visibility in the order
 * canvas, OK, Yes, No, so each test compares the whole layout at once. Both popups are expected to
 * play through the manager's AudioSource.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PopUpManagerTests : SceneTest
{
    readonly PopUpManager popUp;
    readonly Image[] buttons;

    public PopUpManagerTests()
    {
        popUp = Make<PopUpManager>();
        // The AudioSource whose isPlaying the tests check after each popup.
        popUp.gameObject.AddComponent<AudioSource>();
        popUp.popUpCanvas = MakeObject("canvas");
        popUp.popUpCanvas.SetActive(false);
        buttons = new[] { popUp.okButton = Make<Image>(), popUp.appQuitYesButton = Make<Image>(), popUp.appQuitNoButton = Make<Image>() };
        popUp.appQuitYesButton.gameObject.SetActive(false);
        popUp.appQuitNoButton.gameObject.SetActive(false);
        popUp.popUpHeadingText = Make<Text>();
        popUp.popUpMessageText = Make<Text>();
        // Woken only once every field is set.
        Wake(popUp);
    }

    // Whether the canvas, OK, Yes and No are shown.
    bool[] Shown() => buttons.Select(button => button.gameObject.activeSelf).Prepend(popUp.popUpCanvas.activeSelf).ToArray();

    [Fact]
    public void MessagePopupShowsWithOkAndHides()
    {
        popUp.DisplayPopUp();
        Assert.True(popUp.GetComponent<AudioSource>().isPlaying);
        popUp.OKPressed();
        Assert.False(popUp.popUpCanvas.activeSelf);
        // A quit popup closed with No must leave the next message popup showing OK again, with Yes
        // and No hidden: true, true, false, false.
        popUp.displayApplicationQuitPopup();
        popUp.KillPopUp();
        Assert.False(popUp.popUpCanvas.activeSelf);
        popUp.DisplayPopUp();
        Assert.Equal(new[] { true, true, false, false }, Shown());
    }

    [Fact]
    public void QuitPopupAsksWithYesAndNoAndYesQuits()
    {
        popUp.displayApplicationQuitPopup();
        Assert.True(popUp.GetComponent<AudioSource>().isPlaying);
        // The quit popup shows the canvas, Yes and No, and hides OK.
        Assert.Equal(new[] { true, false, true, true }, Shown());
        Assert.Equal("Alert", popUp.popUpHeadingText.text);
        Assert.Equal("Are you sure you want to quit this game?", popUp.popUpMessageText.text);
        popUp.quiGame();
        // Dispose sets isPlaying back to true for the next test.
        Assert.False(Application.isPlaying);
    }
}
