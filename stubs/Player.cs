// Stand-in for the touch screen, the keys and the renderer: runs the frame loop on typed commands
// (click NAME, tap, swipe DY, back, wait SECONDS, show) until the input ends or the game quits.
using System;
using System.Globalization;
using System.IO;
using UnityEngine.UI;

namespace UnityEngine
{
    public static partial class Player
    {
        public static void Run(TextReader input)
        {
            string line;
            while (!quit && (line = input.ReadLine()) != null)
                Command(line.Trim());
        }

        public static void Command(string line)
        {
            int space = line.IndexOf(' ');
            string verb = space < 0 ? line : line.Substring(0, space);
            string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
            var centre = new Vector2(Screen.width / 2, Screen.height / 2);
            switch (verb)
            {
                case "click":
                    Click(arg);
                    break;
                case "tap":
                    // A tap lasts two frames, Began and then Ended, each touch existing only in
                    // its own frame; Unity keeps a held touch across frames.
                    Touch(TouchPhase.Began, centre, 0);
                    Touch(TouchPhase.Ended, centre, 0);
                    break;
                case "swipe":
                    float dy = float.Parse(arg, CultureInfo.InvariantCulture);
                    var end = new Vector2(centre.x, centre.y + dy);
                    Touch(TouchPhase.Began, centre, 0);
                    Touch(TouchPhase.Moved, end, dy);
                    Touch(TouchPhase.Ended, end, 0);
                    break;
                case "back":
                    Input.keys.Add(KeyCode.Escape);
                    Frame();
                    break;
                case "wait":
                    int frames = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) * 60);
                    for (int i = 0; i < frames && !quit; i++) Frame();
                    break;
                case "show":
                    foreach (var g in roots.ToArray()) Show(g, 0);
                    break;
                case "":
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }

        static void Touch(TouchPhase phase, Vector2 position, float dy)
        {
            Input.touches.Add(new Touch { phase = phase, position = position, deltaPosition = new Vector2(0, dy) });
            Frame();
        }

        static GameObject Find(GameObject g, string name)
        {
            if (!g.activeInHierarchy) return null;
            if (g.name == name) return g;
            foreach (var ch in g.transform.children)
            {
                var found = Find(ch.gameObject, name);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// Unity needs its event system and a raycast onto the button; here onClick runs on the
        /// first active object with that name, searched by root order, checking only enabled.
        /// </summary>
        static void Click(string name)
        {
            GameObject target = null;
            foreach (var g in roots.ToArray())
                if (target == null) target = Find(g, name);
            var button = target == null ? null : target.GetComponent<Button>();
            if (button == null)
                Console.WriteLine("no button " + name);
            else if (!button.enabled)
                Console.WriteLine(name + " is disabled");
            else
            {
                button.onClick.Invoke();
                Frame();
            }
        }

        static string Number(float f)
        {
            return f.ToString("0.##", CultureInfo.InvariantCulture);
        }

        static void Show(GameObject g, int depth)
        {
            if (!g.activeSelf) return;
            string line = new string(' ', depth * 2) + g.name;
            var text = g.GetComponent<Text>();
            if (text != null) line += " \"" + text.text + "\"";
            var button = g.GetComponent<Button>();
            if (button != null && !button.enabled) line += " (disabled)";
            var image = g.GetComponent<Image>();
            if (image != null && image.sprite != null) line += " [" + image.sprite.name + "]";
            if (Number(g.transform.eulerAngles.z) != "0") line += " z=" + Number(g.transform.eulerAngles.z);
            if (Number(g.transform.localScale.x) != "1") line += " scale=" + Number(g.transform.localScale.x);
            Console.WriteLine(line);
            foreach (var ch in g.transform.children) Show(ch.gameObject, depth + 1);
        }
    }
}
