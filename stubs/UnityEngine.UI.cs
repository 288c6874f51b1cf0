// Stand-in for Unity's UI text, which prints a line in place of drawing it.
using System;

namespace UnityEngine.UI;

public class Text : Behaviour {
    string shown;

    // Prints "its object's name: its text" when the text changes.
    public string text {
        get => shown;
        set {
            if (value != shown) {
                Console.WriteLine(gameObject.name + ": " + value);
            }
            shown = value;
        }
    }
}
