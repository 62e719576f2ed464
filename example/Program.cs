// The start: builds the main menu, then reads the player's input line by line until its end.
//   OBJECT METHOD [ARG]   sends METHOD to the active object of that name (a button, an event);
//                         ARG is a number, or the name of an object whose Collider is passed
//   type OBJECT TEXT      sets an input field's text
//   toggle OBJECT         flips a toggle
//   wait SECONDS          lets the game run
//   show OBJECT           prints the object, its components' public fields and its children
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    private static GameObject Named(string name) => Scenes.Find(name) ?? throw new ArgumentException("no object " + name);

    public static void Main()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        Engine.Load("MainMenu");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Trim().Split(' ', 3);
            try
            {
                switch (words[0])
                {
                    case "":
                        break;
                    case "wait":
                        Engine.Run(float.Parse(words[1]));
                        break;
                    case "show":
                        Console.WriteLine(Scenes.Show(Named(words[1])));
                        break;
                    case "type":
                        Named(words[1]).GetComponent<Text>().text = words.Length > 2 ? words[2] : "";
                        break;
                    case "toggle":
                        var toggle = Named(words[1]).GetComponent<Toggle>();
                        toggle.isOn = !toggle.isOn;
                        break;
                    default:
                        object arg = null;
                        if (words.Length > 2)
                            arg = float.TryParse(words[2], out var number) ? number : Named(words[2]).GetComponent<Collider>();
                        (GameObject.Find(words[0]) ?? throw new ArgumentException("no active object " + words[0])).SendMessage(words[1], arg);
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("cannot do \"" + line + "\": " + (e.InnerException ?? e).Message);
            }
        }
    }
}
