/*
 * Main sets the culture, calls Scenes.Register, loads the scene named by the first argument or
 * Preloader, runs the engine, then feeds each input line to Command. A line is split into at most
 * three words and dispatched on the first word. A failing command prints its error with the line
 * and does not end the loop. Commands find objects by name, then call their button, pointer,
 * input-field and collision handlers directly, advance time with wait, or print object state.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The console host: does the engine's part of a start. It loads the first scene, then takes the
// player's input as typed commands, one a line, until input ends or the game quits.
public static class Program
{
    public static void Main(string[] args)
    {
        // Invariant culture makes printed vectors and numbers use a dot as the decimal separator,
        // whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        Engine.Load(args.Length > 0 ? args[0] : "Preloader");
        Engine.Run(0.02f);
        string line;
        // Engine.quit is checked before reading, so no line is read after quitting; ReadLine
        // returns null at end of input, which also ends the loop.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void Command(string line)
    {
        try
        {
            // With a count of 3, everything after the second space stays in the third word, so
            // "type Name hello world" gives the text "hello world", and "drag Stick 1 2" gives "1
            // 2", which drag splits again.
            Command(line.Trim().Split(' ', 3));
        }
        catch (Exception e)
        {
            // Any exception, such as an unfound name, a missing word or an unparsable number, is
            // reported here and the loop goes on.
            Console.WriteLine(line + ": " + e.Message);
        }
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>
    /// Turns a missing object into an exception, so Command prints "no object NAME".
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no object " + name);

    static void Command(string[] words)
    {
        // A new pointer is made for each command, so down and up always carry position zero; only
        // drag sets a position.
        PointerEventData pointer = new PointerEventData();
        switch (words[0])
        {
            case "wait":
                Engine.Run(Number(words[1]));
                break;
            case "click":
                Button button = Find(words[1]).GetComponent<Button>();
                // A button that is inactive in the hierarchy or not interactable ignores the click
                // silently.
                if (button.gameObject.activeInHierarchy && button.interactable)
                {
                    button.onClick.Invoke();
                }
                break;
            case "down":
                Find(words[1]).GetComponent<EventTrigger>().OnPointerDown(pointer);
                break;
            case "up":
                Find(words[1]).GetComponent<EventTrigger>().OnPointerUp(pointer);
                break;
            case "drag":
                GameObject stick = Find(words[1]);
                string[] offset = words[2].Split(' ');
                // The pointer is placed at the object's position plus the offset. A stick at
                // (100,50) with "drag Stick 0.5 -2" gives (100.5,48). Stick subtracts its
                // position, giving (0.5,-2), which it normalizes to about (0.24,-0.97).
                pointer.position = stick.transform.position + new Vector3(Number(offset[0]), Number(offset[1]), 0);
                stick.GetComponent<EventTrigger>().OnDrag(pointer);
                break;
            case "key":
                // The key name must match a KeyCode member exactly, such as Space; otherwise
                // Enum.Parse throws.
                Engine.Press(Enum.Parse<KeyCode>(words[1]));
                break;
            case "type":
                InputField field = Find(words[1]).GetComponent<InputField>();
                // "type NAME" with no text clears the field; the end-edit listeners then get the
                // new text, as they would on a submit.
                field.text = words.Length > 2 ? words[2] : string.Empty;
                field.onEndEdit.Invoke(field.text);
                break;
            case "collide":
                Engine.Collide(Find(words[1]), Find(words[2]));
                break;
            case "show":
                if (words.Length > 1)
                {
                    Show(Find(words[1]));
                }
                else
                {
                    // With no name, prints every Text that FindObjectsOfType returns.
                    foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
                    {
                        Console.WriteLine(text.name + ": " + text.text);
                    }
                }
                break;
            default:
                Console.WriteLine("commands: wait S, click NAME, down NAME, up NAME, drag NAME X Y, key K, type NAME TEXT, collide A B, show [NAME]");
                break;
        }
    }

    static void Show(GameObject gameObject)
    {
        // The angle is the z Euler angle with two decimals; color, animator state and alpha are
        // added only when that component is present.
        string line = gameObject.name + ": active " + gameObject.activeInHierarchy + ", position " + gameObject.transform.position + ", angle " + gameObject.transform.eulerAngles.z.ToString("0.00");
        if (gameObject.GetComponent<SpriteRenderer>() != null)
        {
            line += ", color " + gameObject.GetComponent<SpriteRenderer>().color;
        }
        if (gameObject.GetComponent<Animator>() != null)
        {
            line += ", animator " + gameObject.GetComponent<Animator>().state;
        }
        if (gameObject.GetComponent<CanvasGroup>() != null)
        {
            line += ", alpha " + gameObject.GetComponent<CanvasGroup>().alpha.ToString("0.00");
        }
        Console.WriteLine(line);
    }
}
