// Part of the engine stand-in: the UI pieces that the scripts use.
namespace UnityEngine.UI;

public class Image : MonoBehaviour
{
}

public class Text : MonoBehaviour
{
    public string text;
}
