// The example: runs the game scene and takes the user's commands from standard input, one per line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const string Usage = "commands: tap left|right, key escape, wait SECONDS, click NAME, pause, resume, screen, quit";

    public static void Main()
    {
        Scene.Start();
        Console.WriteLine(Usage);
        Console.WriteLine(Status());
        string line;
        while ((line = Console.ReadLine()) != null && Command(line))
        {
        }
    }

    /// <summary>
    /// Runs one command and prints the status after it; false for quit.
    /// </summary>
    public static bool Command(string line)
    {
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        switch (words.FirstOrDefault())
        {
            case null:
                return true;
            case "tap" when argument == "left" || argument == "right":
                Engine.Tap(Screen.width * (argument == "left" ? 0.25f : 0.75f), Screen.height / 2f);
                break;
            case "key":
                Engine.Key(argument);
                break;
            case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                Engine.Run(seconds);
                break;
            case "click":
                Button button = Engine.Objects.Where(o => o.name == argument).Select(o => o.GetComponent<Button>())
                    .OrderBy(b => b?.gameObject.activeInHierarchy == true ? 0 : 1).FirstOrDefault();
                if (!Engine.Click(button))
                {
                    Console.WriteLine("click " + argument + ": " + (button == null ? "no such button" : "not clickable now"));
                }
                break;
            case "pause":
                Engine.Pause(true);
                break;
            case "resume":
                Engine.Pause(false);
                break;
            case "screen":
                Screenshot();
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine(Usage);
                break;
        }
        Console.WriteLine(Status());
        return true;
    }

    /// <summary>
    /// One line: game time, score, diamonds, the square's x and the screens that are up.
    /// </summary>
    public static string Status()
    {
        string[] up =
        {
            Scene.MenuPlay.activeInHierarchy ? "play menu" : null,
            Scene.Tuto.activeInHierarchy && TutoGestion.isTuto ? "tutorial" : null,
            !GestionJeu.pause && !JoueurControl.Mort ? "game" : null,
            Scene.MenuMort.activeInHierarchy ? "death menu" : null,
            Scene.Boutique.activeInHierarchy && !Scene.Boutique.GetComponent<Animator>().GetBool("Disparition") ? "shop" : null,
            Scene.Credits.activeInHierarchy && !Scene.Credits.GetComponent<Animator>().GetBool("Disparition") ? "credits" : null,
        };
        return string.Format(CultureInfo.InvariantCulture, "> t={0:0.00}s score={1} diamonds={2} x={3:0.00} up: {4}", Time.time,
            ScoreInGame.Score, DiamantInGame.Diamant, Scene.Joueur.transform.position.x, string.Join(", ", up.Where(u => u != null)));
    }

    /// <summary>
    /// Every active object with its position and what it shows.
    /// </summary>
    static void Screenshot()
    {
        foreach (GameObject go in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            string shows = go.transform.position.ToString();
            Text text = go.GetComponent<Text>();
            Image image = go.GetComponent<Image>();
            Sprite sprite = image?.sprite ?? go.GetComponent<SpriteRenderer>()?.sprite;
            Button button = go.GetComponent<Button>();
            Animator animator = go.GetComponent<Animator>();
            shows += text != null ? " text \"" + text.text + "\"" : "";
            shows += sprite != null ? " sprite " + sprite.name : "";
            shows += image != null && image.color.r < 1 ? " greyed" : "";
            shows += button != null ? (button.enabled ? " button" : " button disabled") : "";
            shows += animator != null && animator.bools.Count > 0 ? " " + string.Join(" ", animator.bools.Select(b => b.Key + "=" + b.Value)) : "";
            Console.WriteLine("  " + go.name + " " + shows);
        }
    }
}
