// Does the engine's part: builds the scene, wakes the scripts, then runs a frame after each command.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The scene's only Camera, so Camera.main finds it; the rig's crosshair is later projected through
// it.
Add<Camera>("Main Camera").transform.position = new Vector3(0, 4, -12);
// The gun is not in scripts, so it never gets messages of its own; in the tests, waking the rig is
// what sets its target.
Add<RTCTankGunController>("Gun");
RTCCamera rig = Add<RTCCamera>("RTCCamera");
rig.tank = new GameObject("Tank").transform;
rig.sampleGameObject = new GameObject("Sample");
rig.crosshair = Add<Image>("Crosshair");
rig.heightOffset = 2;
// Each manager gets a new object named after its type, with an AudioSource added before the
// manager.
PopUpManager popUp = Manager<PopUpManager>();
popUp.popUpCanvas = new GameObject("PopUpCanvas");
// Each button is stored both in the manager's field and in buttons, in the order OK, Yes, No,
// which the status line uses to list the visible buttons.
Image[] buttons = { popUp.okButton = Add<Image>("OK"), popUp.appQuitYesButton = Add<Image>("Yes"), popUp.appQuitNoButton = Add<Image>("No") };
popUp.popUpHeadingText = Add<Text>("Heading");
popUp.popUpMessageText = Add<Text>("Message");
// Starts with the canvas, Yes and No hidden and only OK shown, the same state the popup tests set
// up before waking.
Array.ForEach(new[] { popUp.popUpCanvas, buttons[1].gameObject, buttons[2].gameObject }, hidden => hidden.SetActive(false));
MusicManager music = Manager<MusicManager>();
music.songs = new[] { "Theme", "Battle", "Victory" }.Select(name => new AudioClip { name = name }).ToArray();
SoundManager sound = Manager<SoundManager>();
sound.soundToPlay = new AudioClip { name = "Shot" };
MonoBehaviour[] scripts = { rig, popUp, music, sound };
// Every script gets Awake before any gets Start.
Send("Awake");
Send("Start");

string line;
// Ends at the end of input or once Application.Quit clears isPlaying; the check comes before the
// next read, so the frame after "yes" still runs and prints.
while (Application.isPlaying && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ');
    switch (words[0])
    {
        // TryParse writes straight into the rig's look input; if there are not two numbers, the
        // guard fails and the command falls through to the usage message.
        case "look" when words.Length == 3 && float.TryParse(words[1], out rig.horValue) && float.TryParse(words[2], out rig.verValue): break;
        case "popup" when line.Contains('|'):
            // Skips "popup " (six characters): for "popup Hi|There" the bar is at 8, so the
            // heading is "Hi" and the message is "There".
            popUp.popUpHeadingText.text = line[6..line.IndexOf('|')];
            popUp.popUpMessageText.text = line[(line.IndexOf('|') + 1)..];
            popUp.DisplayPopUp();
            break;
        case "ok": popUp.OKPressed(); break;
        case "quit": popUp.displayApplicationQuitPopup(); break;
        case "no": popUp.KillPopUp(); break;
        case "yes": popUp.quiGame(); break;
        case "next": music.changeMusic(); break;
        case "pause": music.pauseMusic(); break;
        case "resume": music.resumeMusic(); break;
        case "sound": sound.playSound(); break;
        // Acts like a scene load: a fresh copy of each manager is made and only sent Awake, and
        // its object is destroyed if an earlier copy is kept.
        case "load":
            foreach (MonoBehaviour copy in new MonoBehaviour[] { Manager<PopUpManager>(), Manager<MusicManager>(), Manager<SoundManager>() })
            {
                copy.gameObject.SendMessage("Awake");
                // The implicit bool conversion is false once DestroyImmediate has marked the
                // object destroyed.
                Console.WriteLine($"new {copy.name} {(copy.gameObject ? "stayed" : "removed itself")}");
            }
            break;
        default:
            Console.WriteLine("usage: look H V | popup HEADING|MESSAGE | ok | quit | no | yes | next | pause | resume | sound | load");
            // A bad command runs no frame.
            continue;
    }
    // One fixed step, then one update, per accepted command.
    Send("FixedUpdate");
    Send("Update");
    Console.WriteLine($"orbit {rig.sampleGameObject.transform.eulerAngles} crosshair {rig.crosshair.transform.position}"
        + $" | popup shown={popUp.popUpCanvas.activeSelf} {popUp.popUpHeadingText.text}|{popUp.popUpMessageText.text} [{string.Join(",", buttons.Where(b => b.gameObject.activeSelf).Select(b => b.name))}]"
        + $" | music {music.songs[music.currentSong].name} playing={music.GetComponent<AudioSource>().isPlaying} | sound playing={sound.GetComponent<AudioSource>().isPlaying}");
}

void Send(string message) => Array.ForEach(scripts, script => script.gameObject.SendMessage(message));

static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

// Each manager plays through an AudioSource on its own object.
static T Manager<T>() where T : MonoBehaviour, new() => Add<AudioSource>(typeof(T).Name).gameObject.AddComponent<T>();
