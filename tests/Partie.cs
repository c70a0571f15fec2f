using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a freshly loaded game scene with empty prefs, as a retry does; the example's
/// start runs once per process, as the app starts once. What the game and stand-ins print is kept.
/// </summary>
public abstract class Partie : IDisposable
{
    protected static readonly string Demarrage;
    readonly TextWriter console = Console.Out;
    readonly StringWriter sortie = new StringWriter();

    static Partie()
    {
        StringWriter demarrage = new StringWriter();
        Console.SetOut(demarrage);
        UnityEngine.Random.InitState(7);
        Scene.Start();
        Demarrage = demarrage.ToString();
    }

    protected Partie(int tutoSucceed = 1)
    {
        Console.SetOut(sortie);
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("TutoSucceed", tutoSucceed);
        SceneManager.LoadScene("SceneJeu");
        Engine.Step();
        Engine.Step();
    }

    public void Dispose() => Console.SetOut(console);

    protected string Sortie => sortie.ToString();

    protected static void Commande(params string[] lignes)
    {
        foreach (string ligne in lignes)
        {
            Program.Command(ligne);
        }
    }

    /// <summary>
    /// Runs frames at the pace of the wall clock until the condition holds, for network answers.
    /// </summary>
    protected static void Attendre(Func<bool> condition)
    {
        for (int i = 0; i < 500 && !condition(); i++)
        {
            System.Threading.Thread.Sleep(10);
            Engine.Step();
        }
    }

    /// <summary>
    /// A fourth game's death once the server time is known, so the death menu offers the gift.
    /// </summary>
    protected static void MourirAvecCadeau()
    {
        Attendre(() => TimeServor.timeStampActual != 0);
        PlayerPrefs.SetInt("NumberGamePlayed", 3);
        Commande("click play");
        Jouer(0);
    }

    protected static double Maintenant => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

    protected static Transform Mur(float x) => Enumerable.Range(0, GestionPatterns.myTransform.childCount).Select(GestionPatterns.myTransform.GetChild)
        .Where(m => m.position.y > -2.6f).OrderBy(m => m.position.y).FirstOrDefault(m => x == 0 || Math.Sign(m.position.x) == Math.Sign(x));

    /// <summary>
    /// Plays as a careful player in the two middle lanes, dodging each wall in the square's lane,
    /// until the score is reached; then stops dodging and waits for the death menu.
    /// </summary>
    protected static void Jouer(int points, bool mourir = true, Func<bool> fin = null)
    {
        Transform joueur = Scene.Joueur.transform;
        for (int i = 0; i < 6000 && ScoreInGame.Score < points && !JoueurControl.Mort && fin?.Invoke() != true; i++)
        {
            Transform mur = Mur(joueur.position.x);
            bool auMilieu = Math.Abs(Math.Abs(joueur.position.x) - 0.93f) < 0.01f;
            if (auMilieu && mur != null && mur.position.y < joueur.position.y + 2 && Mur(0) == mur)
            {
                Commande(joueur.position.x < 0 ? "tap right" : "tap left");
            }
            else
            {
                Engine.Step();
            }
        }
        for (int i = 0; i < 6000 && mourir && !Scene.MenuMort.activeSelf; i++)
        {
            Engine.Step();
        }
        Engine.Step();
    }
}
