/*
 * Checks the game rules by stepping the engine directly and setting the static state of
 * GestionPatterns, JoueurControl, ScoreInGame and ChangementSupport. It covers wall spacing and
 * alternation, the supports that open the outer lanes, lane moves and death, column colour cycles,
 * gift delays, and the death menu's coin cap and shop button. X reads the square's horizontal
 * position. Descendre steps the engine until an object has fallen to a given height, so state can
 * be asserted at chosen heights.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ReglesTests : Partie
{
    static float X => Scene.Joueur.transform.position.x;

    static void Descendre(GameObject objet, float y)
    {
        // Stepping stops once the object is at or below y or has become inactive, and the
        // 1000-step cap keeps a stalled object from looping forever.
        for (int i = 0; i < 1000 && objet.activeSelf && objet.transform.position.y > y; i++)
        {
            Engine.Step();
        }
    }

    [Fact]
    public void WallsAlternateOnlyAcrossAGapUntilAnEventMakesThemAlternateEveryStep()
    {
        // With the square disabled, walls pile up for 2.5 seconds before the spacing checks.
        Scene.Joueur.SetActive(false);
        Commande("click play", "wait 2.5");
        Transform murs = GestionPatterns.myTransform;
        for (int i = 1; i < murs.childCount; i++)
        {
            // Two consecutive walls on opposite sides, with differing signs of x, must be more
            // than 2.9 apart vertically, and two on the same side more than 1.4 apart.
            bool changeDeCote = Math.Sign(murs.GetChild(i).position.x) != Math.Sign(murs.GetChild(i - 1).position.x);
            Assert.True(murs.GetChild(i).position.y - murs.GetChild(i - 1).position.y > (changeDeCote ? 2.9f : 1.4f));
        }
        // Setting numEvent alone adds no wall in half a second. Once isInEvent is true, the next
        // second adds four or five walls, and each one switches side.
        GestionPatterns.numEvent = 2;
        Transform dernier = murs.GetChild(murs.childCount - 1);
        Commande("wait 0.5");
        Assert.Equal(dernier, murs.GetChild(murs.childCount - 1));
        GestionPatterns.isInEvent = true;
        Commande("wait 1");
        int avant = dernier.GetSiblingIndex() + 1;
        Assert.InRange(murs.childCount - avant, 4, 5);
        for (int i = avant + 1; i < murs.childCount; i++)
        {
            Assert.NotEqual(Math.Sign(murs.GetChild(i).position.x), Math.Sign(murs.GetChild(i - 1).position.x));
        }
    }

    [Fact]
    public void SupportSetsTheEventAndItsSideByHeightWhileAFeintNeverHoldsTheWalls()
    {
        // A left support starts at y 13 with event 3. Below 11 the event starts, by 4.5 the left
        // lane is open, and by 4 the event is over while numEvent is still 3. By 0 numEvent is
        // reset to 0, by -8.21 the lane is closed, and by -20 the support is gone.
        GestionPatterns.numEvent = 3;
        Scene.SupportGauche.SetActive(true);
        Assert.Equal(13, Scene.SupportGauche.transform.position.y);
        Descendre(Scene.SupportGauche, 11);
        Assert.True(GestionPatterns.isInEvent);
        Assert.False(JoueurControl.hasSupportLeft);
        Descendre(Scene.SupportGauche, 4.5f);
        Assert.True(JoueurControl.hasSupportLeft && JoueurControl.canMoveLeft);
        Descendre(Scene.SupportGauche, 4);
        Assert.False(GestionPatterns.isInEvent);
        Assert.Equal(3, GestionPatterns.numEvent);
        Descendre(Scene.SupportGauche, 0);
        Assert.Equal(0, GestionPatterns.numEvent);
        Descendre(Scene.SupportGauche, -8.21f);
        Assert.False(JoueurControl.hasSupportLeft || JoueurControl.canMoveLeft);
        Descendre(Scene.SupportGauche, -20);
        Assert.False(Scene.SupportGauche.activeSelf);
        // A right feint falls to 10 without starting an event, yet by 4.5 it still opens the right
        // lane.
        GameObject feinte = GameObject.Find("Patterns").GetComponent<GestionPatterns>().FeinteDroite.gameObject;
        feinte.SetActive(true);
        Descendre(feinte, 10);
        Assert.False(GestionPatterns.isInEvent);
        Descendre(feinte, 4.5f);
        Assert.True(JoueurControl.hasSupportRight);
    }

    [Fact]
    public void SquareTakesAnOuterLaneOnlyWithItsSupportAndDiesWhenTheSupportEnds()
    {
        Commande("click play");
        // Speed 0 freezes the walls. The first left tap reaches -0.93, but further left taps reach
        // -1.96 only once canMoveLeft and hasSupportLeft are set. Three right taps from there end
        // at 0.93.
        GestionPatterns.vitesse = 0;
        Commande("tap left", "wait 0.2");
        Assert.Equal(-0.93f, X, 2);
        JoueurControl.canMoveLeft = JoueurControl.hasSupportLeft = true;
        Commande("tap left", "wait 0.2", "tap left", "wait 0.2");
        Assert.Equal(-1.96f, X, 2);
        Commande("tap right", "wait 0.2", "tap right", "wait 0.2", "tap right", "wait 0.2");
        Assert.Equal(0.93f, X, 2);
        Commande("tap left", "wait 0.2", "tap left", "wait 0.2");
        Assert.Equal(-1.96f, X, 2);
        Assert.False(JoueurControl.Mort);
        // Removing the left support while the square is on the outer lane kills it within 0.6
        // seconds and shows the death menu.
        JoueurControl.hasSupportLeft = false;
        Commande("wait 0.6");
        Assert.True(JoueurControl.Mort);
        Assert.True(Scene.MenuMort.activeSelf);
    }

    [Fact]
    public void ColumnsTakeANewColourEachTwentyFirstPointOutsideEventsWithoutRepeatInACycleNorAcrossCycles()
    {
        // Each cycle adds 20 points, then a 21st inside an event that must not change colour, then
        // one outside an event that does. Stepping until ChangementCouleur clears must leave
        // exactly one support column active.
        Scene.Joueur.SetActive(false);
        Commande("click play");
        List<int> couleurs = new List<int>();
        for (int cycle = 0; cycle < 6; cycle++)
        {
            for (int i = 0; i < 20; i++)
            {
                ScoreInGame.AugmenterScore();
            }
            GestionPatterns.isInEvent = true;
            ScoreInGame.AugmenterScore();
            Assert.False(ChangementSupport.ChangementCouleur);
            GestionPatterns.isInEvent = false;
            ScoreInGame.AugmenterScore();
            Assert.True(ChangementSupport.ChangementCouleur);
            couleurs.Add(ChangementSupport.actualCouleur);
            for (int i = 0; i < 1000 && ChangementSupport.ChangementCouleur; i++)
            {
                Engine.Step();
            }
            Assert.Single(new[] { Scene.Support1, Scene.Support2 }, s => s.activeSelf);
        }
        // Over six cycles, the first five colours are all different and none is 0, and the sixth
        // differs from the fifth, so a new cycle never starts with the last colour.
        Assert.Equal(5, couleurs.Take(5).Distinct().Count());
        Assert.DoesNotContain(0, couleurs.Take(5));
        Assert.NotEqual(couleurs[4], couleurs[5]);
    }

    [Fact]
    public void EachGiftClaimLengthensTheNextWaitUpToSixHours()
    {
        // Eight claims in a row give delays of 180, 300, 600, 1200, 3600, 10800 and 21600, and the
        // delay then stays at 21600, which is six hours.
        MourirAvecCadeau();
        FreeGiftGestion cadeau = GameObject.Find("gift").GetComponent<FreeGiftGestion>();
        List<int> attentes = new List<int>();
        for (int i = 0; i < 8; i++)
        {
            cadeau.ValiderCadeau(1);
            attentes.Add(PlayerPrefs.GetInt("delayBeforeNextFreeGift"));
        }
        Assert.Equal(new[] { 180, 300, 600, 1200, 3600, 10800, 21600, 21600 }, attentes);
    }

    [Fact]
    public void DeathMenuCountsUpToTheCapAndOffersTheShopFrom200UntilAllIsUnlocked()
    {
        // Starting from 9990 coins, the gift claim drives the death menu counter to 9999, where it
        // stops. The shop button shows only while coins are at least 200 and AllBallUnlock1.0 is
        // not 1: 199 coins hide it and 200 show it.
        PlayerPrefs.SetInt("numberCoins", 9990);
        MourirAvecCadeau();
        Commande("click gift", "click claim", "wait 5.5");
        Assert.Equal("9999", GameObject.Find("DiamantsMort").GetComponent<UnityEngine.UI.Text>().text);
        Assert.NotNull(GameObject.Find("shop"));
        PlayerPrefs.SetInt("AllBallUnlock1.0", 1);
        Commande("wait 0.5");
        Assert.Null(GameObject.Find("shop"));
        PlayerPrefs.SetInt("AllBallUnlock1.0", 0);
        PlayerPrefs.SetInt("numberCoins", 199);
        Commande("wait 0.5");
        Assert.Null(GameObject.Find("shop"));
        PlayerPrefs.SetInt("numberCoins", 200);
        Commande("wait 0.5");
        Assert.NotNull(GameObject.Find("shop"));
    }
}
