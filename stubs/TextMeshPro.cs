// Plain stand-in for the TextMeshPro package (TMPro), written for this game's calls only: texts,
// an input field that cuts its text to characterLimit, and a dropdown's value.
using UnityEngine;
using UnityEngine.Events;

namespace TMPro
{
    public class TMP_Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_InputField : Behaviour
    {
        private string current = "";
        public int characterLimit { get; set; }
        public UnityEvent<string> onEndEdit { get; } = new UnityEvent<string>();
        public string text
        {
            get => current;
            set => current = characterLimit > 0 && value.Length > characterLimit ? value.Substring(0, characterLimit) : value;
        }
    }

    public class TMP_Dropdown : Behaviour
    {
        public int value { get; set; }
    }
}
