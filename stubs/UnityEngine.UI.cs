// Stand-in for Unity's UI package, not Unity itself: the text label and the input field that the
// menu and the game read and write. A change of text is printed.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string current;
        public string text { get => current; set => Engine.Changed(gameObject, ref current, value); }
    }

    public class InputField : Behaviour
    {
        string current;
        public string text { get => current; set => Engine.Changed(gameObject, ref current, value); }
    }
}
