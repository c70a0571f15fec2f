/*
 * End-to-end scenarios that drive the game scene through Commande steps (clicks, taps, keys,
 * waits, pause and resume) and Jouer rounds. Each one then checks scene objects, static game
 * state, PlayerPrefs and the Sortie log lines written by the ad, store, analytics, notification
 * and social services. TutorielTests starts with tutoSucceed set to 0 so the first play enters the
 * tutorial, while JeuTests keeps the base setup. Static switches such as noFill, userCancels and
 * hasNoAd outlive a single test, so they are restored in finally blocks, and LANG is cleared after
 * each French check.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using ChartboostSDK;
using Facebook.Unity;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class TutorielTests : Partie
{
    /// <summary>
    /// Passing tutoSucceed: 0 starts the scene with the tutorial not yet passed, which lets the
    /// first play enter it and lets the later check see TutoSucceed change to 1.
    /// </summary>
    public TutorielTests() : base(tutoSucceed: 0)
    {
    }

    [Fact]
    public void PlayMenesTheTutorialIntoARunningGame()
    {
        // The first left tap is expected to put the square at x ≈ -0.93, compared to two decimals.
        Commande("click play", "wait 0.5", "tap left", "wait 0.5");
        Assert.Equal(-0.93f, Scene.Joueur.transform.position.x, 2);
        // These taps, spaced by waits, finish the tutorial: the countdown then reads "1",
        // TutoSucceed is saved as 1 and the game is still paused.
        Commande("tap right", "wait 1", "tap left", "wait 1", "tap left", "wait 3", "tap right", "wait 1.5");
        Assert.Equal("1", GameObject.Find("Chrono").GetComponent<Text>().text);
        Assert.Equal(1, PlayerPrefs.GetInt("TutoSucceed"));
        Assert.True(GestionJeu.pause);
        // Each further second moves the countdown on, from "1" to "GO!" and then to unpaused play,
        // with the tutorial hidden and the square back at -0.93.
        Commande("wait 1");
        Assert.Equal("GO!", GameObject.Find("Chrono").GetComponent<Text>().text);
        Commande("wait 1");
        Assert.False(GestionJeu.pause);
        Assert.False(Scene.Tuto.activeInHierarchy);
        Assert.Equal(-0.93f, Scene.Joueur.transform.position.x, 2);
    }

    [Fact]
    public void StartPicksFrenchOrEnglishAndFitsTheBackground()
    {
        // Demarrage holds the startup log, and each expected line confirms that one service
        // started while the scene loaded.
        Assert.Contains("Boutique is initialized", Demarrage);
        Assert.Contains("[admob] banner shown", Demarrage);
        Assert.Contains("[games] local player signed in", Demarrage);
        Assert.Contains("[chartboost] rewarded video cached", Demarrage);
        Assert.Contains("[notification] all cancelled", Demarrage);
        // The background's vertical scale must equal 10/8 to three decimals.
        Assert.Equal(10f / 8, GameObject.Find("Fond").transform.localScale.y, 3);
        Assert.Equal("EN_Titre", GameObject.Find("Titre").GetComponent<Image>().sprite.name);
        // LANG is set to French and SceneJeu is reloaded, so the start code picks the FR title,
        // the FR panel and the French tutorial sentence. The finally block clears LANG so other
        // tests load with the default English sprites.
        Environment.SetEnvironmentVariable("LANG", "fr_FR.UTF-8");
        try
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("SceneJeu");
            Commande("wait 0.1");
            Assert.Equal("FR_Titre", GameObject.Find("Titre").GetComponent<Image>().sprite.name);
            Commande("click play", "wait 0.5");
            Assert.Equal("FR_Panneau", GameObject.Find("Panneau").GetComponent<SpriteRenderer>().sprite.name);
            Assert.Equal("Touche à droite pour esquiver", GameObject.Find("Phrase0").GetComponent<Text>().text);
        }
        finally
        {
            Environment.SetEnvironmentVariable("LANG", null);
        }
    }
}

public class JeuTests : Partie
{
    [Fact]
    public void PlayStartsAGameWhoseScoreRisesAsWallsPass()
    {
        Commande("click play");
        Assert.False(GestionJeu.pause);
        // Three walls pass without a death, so the score equals the wall count and the wall speed
        // has reached 6.65.
        Jouer(3, mourir: false);
        Assert.Equal(3, ScoreInGame.Score);
        Assert.Equal(6.65f, GestionPatterns.vitesse, 3);
    }

    [Fact]
    public void DeathSavesTheBestScoreAndTheNextGameShowsItsLine()
    {
        Commande("click play");
        // On a first game the death hides the game UI, and the saved best score equals the final
        // score while the played-games count becomes 1.
        Jouer(4);
        Assert.Null(GameObject.Find("UIGame"));
        Assert.True(ScoreInGame.Score >= 4);
        Assert.Equal(ScoreInGame.Score, PlayerPrefs.GetInt("BestScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("NumberGamePlayed"));
        // The second game stops as soon as the best-score line turns active, which must happen
        // while the score is still below the saved best. The line must sit between 0 and 0.2 above
        // the newest wall, the last child of the patterns transform.
        Commande("click retry", "click play");
        Jouer(100, mourir: false, fin: () => Scene.LineBestScore.activeSelf);
        Assert.True(Scene.LineBestScore.activeSelf);
        Assert.True(ScoreInGame.Score < PlayerPrefs.GetInt("BestScore"));
        Transform patterns = GestionPatterns.myTransform;
        Assert.InRange(Scene.LineBestScore.transform.position.y - patterns.GetChild(patterns.childCount - 1).position.y, 0, 0.2f);
    }

    [Fact]
    public void RetryReloadsWithoutCopyingServicesAndPlayNeedsNoTutorial()
    {
        Commande("click play");
        Jouer(0);
        // After retry the scene reloads paused on the play menu. Each persistent service object
        // must exist exactly once, so the reload does not add a second copy.
        Commande("click retry", "wait 0.1");
        Assert.True(GestionJeu.pause);
        Assert.True(Scene.MenuPlay.activeInHierarchy);
        foreach (string service in new[] { "Musique", "Purchaser", "Banniere", "Interstitial", "GooglePlay", "TimeServor" })
        {
            Assert.Single(Engine.Objects, o => o.name == service);
        }
        // The tutorial has already succeeded, so play starts the game directly and no Tuto object
        // exists.
        Commande("click play");
        Assert.False(GestionJeu.pause);
        Assert.Null(GameObject.Find("Tuto"));
    }

    [Fact]
    public void GemsCountDoubleWithTheNoAdSkinAndAddUpOnTheDeathMenu()
    {
        PlayerPrefs.SetInt("numberCoins", 5);
        Commande("click play");
        // A gem is placed on the square and one engine step collects it. Collecting with Classique
        // and then with NoAd must total 3, so the NoAd gem counts double (1 + 2).
        foreach (string skin in new[] { "Classique", "NoAd" })
        {
            PlayerPrefs.SetString("ActiveBall", skin);
            Scene.Diamant.transform.position = Scene.Joueur.transform.position;
            Scene.Diamant.SetActive(true);
            Engine.Step();
            Assert.False(Scene.Diamant.activeSelf);
            Assert.True(GameObject.Find("Particule").activeSelf);
        }
        Assert.Equal(3, DiamantInGame.Diamant);
        // After the death and a 1.5 second wait, the round's gems are added to the 5 stored coins.
        // With 3 gems the total and its label read 8 and the bonus reads "+3".
        Jouer(0);
        Commande("wait 1.5");
        int total = 5 + DiamantInGame.Diamant;
        Assert.Equal(total, PlayerPrefs.GetInt("numberCoins"));
        Assert.Equal(total.ToString(), GameObject.Find("DiamantsMort").GetComponent<Text>().text);
        Assert.Equal("+" + DiamantInGame.Diamant, GameObject.Find("BonusDiamant").GetComponent<Text>().text);
    }

    [Fact]
    public void FreeGiftOpensClaimsAndWaitsLonger()
    {
        // MourirAvecCadeau ends a game with the gift available. Opening the gift hides retry,
        // claiming adds Scene.Gain coins and sets the next delay to 180, and a second click on the
        // gift is logged as not clickable.
        MourirAvecCadeau();
        Commande("wait 1.5", "click gift");
        Assert.Null(GameObject.Find("retry"));
        int diamants = PlayerPrefs.GetInt("numberCoins");
        Commande("click claim", "click gift");
        Assert.Equal(180, PlayerPrefs.GetInt("delayBeforeNextFreeGift"));
        Assert.Equal(diamants + Scene.Gain, PlayerPrefs.GetInt("numberCoins"));
        Assert.Contains("click gift: not clickable now", Sortie);
        // Retry returns after five seconds. In the next game the gift button stays disabled until
        // 180 seconds have passed, and the following claim raises the delay to 300.
        Commande("wait 5");
        Assert.NotNull(GameObject.Find("retry"));
        Commande("click retry", "click play");
        Jouer(0);
        Assert.False(GameObject.Find("gift").GetComponent<Button>().enabled);
        Commande("wait 180", "click retry", "click play");
        Jouer(0);
        Commande("click gift", "click claim");
        Assert.Equal(300, PlayerPrefs.GetInt("delayBeforeNextFreeGift"));
    }

    [Fact]
    public void ServerTimeAdvancesWithGameTimeAndIsFetchedAgainOnResume()
    {
        // The server time reads 0 until the first fetch lands. It then moves with game time: after
        // "wait 120" it has grown by 120 to the whole second, and pause plus resume fetches it
        // again to within five seconds of Maintenant.
        Attendre(() => TimeServor.timeStampActual != 0);
        double avant = TimeServor.timeStampActual;
        Commande("wait 120");
        Assert.Equal(avant + 120, TimeServor.timeStampActual, 0);
        Commande("pause", "resume");
        Attendre(() => Math.Abs(TimeServor.timeStampActual - Maintenant) < 5);
        Assert.InRange(TimeServor.timeStampActual, Maintenant - 5, Maintenant + 5);
    }

    [Fact]
    public void AnErrorPageFromTheTimeServerIsAskedAgain()
    {
        using (HttpClient serveur = new HttpClient())
        {
            // An HTML error body is posted to the http_proxy address before the resume fetch, and
            // the timestamp is reset to 0. The timestamp must still end within five seconds of
            // Maintenant, so the error reply cannot be taken as a time and another request has to
            // follow.
            serveur.PostAsync(Environment.GetEnvironmentVariable("http_proxy"), new StringContent("<html>503 Service Unavailable</html>")).Wait();
        }
        TimeServor.timeStampActual = 0;
        Commande("pause", "resume");
        Attendre(() => TimeServor.timeStampActual != 0);
        Assert.InRange(TimeServor.timeStampActual, Maintenant - 5, Maintenant + 5);
    }

    [Fact]
    public void ShopSkinIsWornNextGameAndBackLeavesTheShop()
    {
        // Escape from the shop returns to the play menu and sets the shop animator's Disparition
        // flag.
        Commande("click shop", "key escape");
        Assert.True(Scene.MenuPlay.activeSelf);
        Assert.True(Scene.Boutique.GetComponent<Animator>().GetBool("Disparition"));
        // With 200 coins, the shop opened from the death menu unlocks the France skin and makes it
        // ActiveBall and the preview. Back then closes the death menu, and the square already
        // wears France.
        PlayerPrefs.SetInt("numberCoins", 200);
        Commande("click play");
        Jouer(0);
        Commande("wait 0.6", "click shop", "click NoAd", "click France");
        Assert.Equal("France", PlayerPrefs.GetString("ActiveBall"));
        Assert.Equal("France", GameObject.Find("Apercu").GetComponent<Image>().sprite.name);
        Commande("click back");
        Assert.False(Scene.MenuMort.activeSelf);
        Assert.Equal("France", Scene.Joueur.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void CreditsGiveFiftyOnceAndSettingsMuteAndOpenTheSite()
    {
        // Credits are opened twice with escape in between, yet they give 50 coins only once: the
        // Plus50 line is logged a single time together with the credits achievement.
        Commande("click credits", "click back-credits", "key escape", "click credits");
        Assert.Equal(50, PlayerPrefs.GetInt("numberCoins"));
        Assert.Single(Regex.Matches(Sortie, "Credits / Plus50"));
        Assert.Contains(GPGSIds.achievement_credits, Sortie);
        Assert.False(Scene.Credits.GetComponent<Animator>().GetBool("Disparition"));
        // Mute sets the listener volume to 0. After unmute and then pause, the volume stays 0
        // while paused and becomes 1 only on resume.
        Commande("click back-credits", "click website", "click mute");
        Assert.True(Scene.Credits.GetComponent<Animator>().GetBool("Disparition"));
        Assert.Contains("[browser] open http://game-studio.example", Sortie);
        Assert.Equal(0, AudioListener.volume);
        Commande("click unmute", "pause");
        Assert.Equal(0, AudioListener.volume);
        Commande("resume");
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void NoAdsIsDeclinedUnpaidAndSavedOncePaid()
    {
        try
        {
            // With no paid purchase the store declines no.ads and NoAds stays 0. PayNextPurchase
            // lets the next purchase through, and restore then finds one purchase, saves NoAds as
            // 1, sets hasNoAd and hides the banner. hasNoAd is static, so finally resets it.
            Commande("click noads");
            Assert.Contains("[store] purchase of no.ads declined", Sortie);
            Assert.Equal(0, PlayerPrefs.GetInt("NoAds"));
            UnityPurchasing.PayNextPurchase();
            Scene.Store.OnPurchaseClicked("no.ads");
            Commande("click restore");
            Assert.Equal(1, PlayerPrefs.GetInt("NoAds"));
            Assert.True(Purchaser.hasNoAd);
            Assert.Contains("[admob] banner hidden", Sortie);
            Assert.Contains("[store] restore: 1 purchase(s) found", Sortie);
        }
        finally
        {
            Purchaser.hasNoAd = false;
        }
    }

    /// <summary>
    /// Plays one more round that ends in an immediate death, adding one interstitial opportunity.
    /// </summary>
    void Mourir()
    {
        Commande("click retry", "click play");
        Jouer(0);
    }

    [Fact]
    public void InterstitialSkipsTheFirstDeathThenWaitsNinetySecondsBetweenNetworks()
    {
        try
        {
            // firstAd is set and 90 seconds pass before the first game. Over the first three
            // deaths exactly one ad line is logged, and it comes from Unity Ads. After that, each
            // network in turn reports no fill and 90 seconds pass before each death, so the next
            // ads come from AdMob and then from Chartboost.
            interstitial.monInstance.firstAd = true;
            Commande("wait 90", "click play");
            Jouer(0);
            Mourir();
            Mourir();
            Assert.Single(Regex.Matches(Sortie, @"\[(unity ads|admob|chartboost)\] \w+ shown"));
            Assert.Contains("[unity ads] video shown", Sortie);
            Advertisement.noFill = true;
            Commande("wait 90");
            Mourir();
            Assert.Contains("[admob] interstitial shown", Sortie);
            InterstitialAd.noFill = true;
            Commande("wait 90");
            Mourir();
            Assert.Contains("[chartboost] interstitial shown", Sortie);
        }
        finally
        {
            // Both noFill flags are static, so they are reset even when an assertion fails.
            Advertisement.noFill = InterstitialAd.noFill = false;
        }
    }

    [Fact]
    public void ShareTellsTheScoreAndUnlocksUnlessCancelled()
    {
        Commande("click play");
        Jouer(0);
        try
        {
            // With userCancels set, the share does not unlock the share achievement. A second
            // share logs the story with the current score and unlocks it.
            FB.userCancels = true;
            Commande("click share");
            Assert.DoesNotContain(GPGSIds.achievement_share_your_score_on_facebook, Sortie);
            FB.userCancels = false;
            Commande("click share");
            Assert.Contains("[facebook] story shared: Climber Square: I did " + ScoreInGame.Score + " ! Can you beat me ?!", Sortie);
            Assert.Contains(GPGSIds.achievement_share_your_score_on_facebook, Sortie);
        }
        finally
        {
            FB.userCancels = false;
        }
    }

    [Fact]
    public void DeathMenuReportsTheServiceAchievementIds()
    {
        // BestScore is seeded at 25 and played games at 4, so this death makes 5 games. The
        // score-20 and 5-deaths achievements must be reported, and score-50 must not.
        PlayerPrefs.SetInt("BestScore", 25);
        PlayerPrefs.SetInt("NumberGamePlayed", 4);
        Commande("click play");
        Jouer(0);
        Commande("wait 0.6");
        Assert.Contains("[games] achievement " + GPGSIds.achievement_score_20, Sortie);
        Assert.Contains("[games] achievement " + GPGSIds.achievement_5_deaths, Sortie);
        Assert.DoesNotContain(GPGSIds.achievement_score_50, Sortie);
    }

    [Fact]
    public void AnalyticsLogButtonsScreensAndGameOver()
    {
        Commande("click play");
        Jouer(0);
        // The play click is logged with count 1, and the death logs the GameOver screen and event.
        Assert.Contains("[analytics] event Button / Click / play / 1", Sortie);
        Assert.Contains("[analytics] screen GameOver", Sortie);
        Assert.Contains("[analytics] event GameOver / New Number played / 1 / 1", Sortie);
    }

    [Fact]
    public void PauseSchedulesTheGiftAndRemindersAndResumeCancelsThem()
    {
        // lastFreeGift is set 100 seconds in the past with a 300 second delay, so the gift notice
        // is due about 200 seconds ahead. The (int) cast drops the timestamp's fraction, so it
        // prints as 00:03:20 or 00:03:19.
        Attendre(() => TimeServor.timeStampActual != 0);
        PlayerPrefs.SetInt("lastFreeGift", (int)TimeServor.timeStampActual - 100);
        PlayerPrefs.SetInt("delayBeforeNextFreeGift", 300);
        Commande("pause");
        Assert.Matches(@"in 00:03:(19|20): Climber Square: Your gift is ready", Sortie);
        // Reminders at 5, 10 and 15 days are scheduled along with the gift notice.
        foreach (string jours in new[] { "5", "10", "15" })
        {
            Assert.Contains("in " + jours + ".00:00:00: Climber Square: It's been a while", Sortie);
        }
        // Resume must end with all notifications cancelled, which is checked on the last
        // notification line of the log.
        Commande("resume");
        Assert.EndsWith("[notification] all cancelled", Sortie.Split("\n").Where(l => l.StartsWith("[notification]")).Last().Trim());
        // With delay 0 and the French locale, the pause must schedule the French gift message 30
        // minutes ahead. LANG is cleared right after the pause and resume.
        PlayerPrefs.SetInt("delayBeforeNextFreeGift", 0);
        Environment.SetEnvironmentVariable("LANG", "fr_FR.UTF-8");
        Commande("pause", "resume");
        Environment.SetEnvironmentVariable("LANG", null);
        Assert.Contains("in 00:30:00: Climber Square: Ton cadeau est prêt", Sortie);
    }
}
