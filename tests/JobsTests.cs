using System;
using UnityEngine;
using Xunit;

public class TutorielTests : Partie
{
    public TutorielTests() : base(tutoSucceed: 0)
    {
    }

    [Fact]
    public void PlayMenesTheTutorialIntoARunningGame()
    {
        Commande("click play", "wait 0.5", "tap left", "wait 0.5");
        Assert.Equal(-0.93f, Scene.Joueur.transform.position.x, 2);
        Commande("tap right", "wait 1", "tap left", "wait 1", "tap left", "wait 3", "tap right", "wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("TutoSucceed"));
        Assert.True(GestionJeu.pause);
        Commande("wait 3");
        Assert.False(GestionJeu.pause);
        Assert.False(Scene.Tuto.activeInHierarchy);
        Assert.Equal(-0.93f, Scene.Joueur.transform.position.x, 2);
    }
}

public class JeuTests : Partie
{
    [Fact]
    public void PlayStartsAGameWhoseScoreRisesAsWallsPass()
    {
        Commande("click play");
        Assert.False(GestionJeu.pause);
        Jouer(3, mourir: false);
        Assert.Equal(3, ScoreInGame.Score);
        Assert.Equal(6.65f, GestionPatterns.vitesse, 3);
    }
}
