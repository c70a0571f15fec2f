// The host's part of the scene: creates the objects of "SceneJeu" with the scripts of src/ and wires their fields and buttons, as the scene file did.
using System;
using System.Linq;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    public static readonly string[] Skins = { "Classique", "NoAd", "France", "Rouge" };
    public const int Gain = 20;

    public static GameObject Joueur, Patterns, Tuto, MenuPlay, MenuMort, Boutique, Credits, Diamant, LineBestScore, SupportGauche, SupportDroit, Support1, Support2;
    public static Purchaser Store;

    /// <summary>
    /// Makes what a loading scene would make once (TimeServor, NotifPushGestion), then loads the game
    /// scene and runs its first frame.
    /// </summary>
    public static void Start()
    {
        Engine.RegisterScene("SceneJeu", Build);
        Engine.Load(() =>
        {
            Make("TimeServor").AddComponent<TimeServor>();
            Make("NotifPush").AddComponent<NotifPushGestion>();
        });
        Engine.Load(Build);
        Engine.Step();
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent?.transform, false);
        go.transform.localPosition = new Vector3(x, y);
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, GameObject parent, string text = "", bool active = true)
    {
        Text label = Make(name, parent, active: active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Bouton(GameObject go, params Action[] onClick)
    {
        go.AddComponent<Image>();
        GAButton analytics = go.AddComponent<GAButton>();
        analytics.nomBouton = go.name;
        go.AddComponent<Button>().onClick = analytics.OnClick + (Action)Delegate.Combine(onClick);
        return go;
    }

    static GameObject Bouton(string name, GameObject parent, params Action[] onClick) => Bouton(Make(name, parent), onClick);

    static Sprite Art(string name, float width, float height) => new Sprite(name, width, height);

    static GameObject Wall(string name, GameObject pool, float x)
    {
        GameObject wall = Make(name, pool, x, 0, false, "Finish");
        wall.AddComponent<SpriteRenderer>().sprite = Art("Pique", 1.2f, 0.4f);
        wall.AddComponent<Collider2D>().size = new Vector3(1.2f, 0.4f);
        return wall;
    }

    static GameObject Support(string name, float x, bool left, bool feinte, Sprite[] sprites)
    {
        GameObject support = Make(name, null, x, 13, false);
        support.AddComponent<SpriteRenderer>();
        GestionSupport gestion = support.AddComponent<GestionSupport>();
        gestion.isLeft = left;
        gestion.isFeinte = feinte;
        gestion.spriteSupportCote = sprites;
        return support;
    }

    static GameObject Colonne(string name, Sprite[] sprites)
    {
        GameObject colonne = Make(name);
        colonne.AddComponent<SpriteRenderer>();
        colonne.AddComponent<ChangementSupport>().spriteSupport = sprites;
        return colonne;
    }

    static void Build()
    {
        GameObject camera = Make("Main Camera", tag: "MainCamera");
        camera.AddComponent<Camera>();
        GameObject fond = Make("Fond");
        fond.AddComponent<SpriteRenderer>().sprite = Art("Fond", 4, 8);
        fond.AddComponent<Fond>();
        Make("GA", tag: "GA").AddComponent<GoogleAnalyticsV4>();
        Make("Musique").AddComponent<musique>();
        Purchaser purchaser = Make("Purchaser").AddComponent<Purchaser>();
        Store ??= purchaser;
        Make("Banniere", tag: "Banniere").AddComponent<banniere>();
        Make("Interstitial").AddComponent<interstitial>();
        Make("GooglePlay").AddComponent<gamePlayServiceConnect>();
        Make("RewardLoad").AddComponent<rewardLoad>();
        GameObject panneau = Make("Panneau", null, 0, 3);
        panneau.AddComponent<SpriteRenderer>();
        panneau.AddComponent<ChangeImageLanguageSpriteRenderer>().NameImage = "Panneau";

        // The level: wall pools, side supports and feints, the two coloured columns, the gem.
        Patterns = Make("Patterns");
        GameObject gauche = Make("PiqueMilieuGauche"), droit = Make("PiqueMilieuDroit");
        for (int i = 1; i <= 8; i++)
        {
            Wall("MG" + i, gauche, -0.93f);
            Wall("MD" + i, droit, 0.93f);
        }
        Sprite[] couleurs = Enumerable.Range(0, 6).Select(i => Art("Couleur" + i, 0.6f, 4)).ToArray();
        SupportGauche = Support("SupportGauche", -1.96f, true, false, couleurs);
        SupportDroit = Support("SupportDroit", 1.96f, false, false, couleurs);
        GameObject feinteGauche = Support("FeinteGauche", -1.96f, true, true, couleurs);
        GameObject feinteDroite = Support("FeinteDroite", 1.96f, false, true, couleurs);
        Support1 = Colonne("Support1", couleurs);
        Support2 = Colonne("Support2", couleurs);
        Support1.GetComponent<ChangementSupport>().autreSupport = Support2;
        Support2.GetComponent<ChangementSupport>().autreSupport = Support1;
        Support2.GetComponent<ChangementSupport>().isInactiveSupport = true;
        GameObject particule = Make("Particule", active: false);
        particule.AddComponent<ParticuleLife>();
        Diamant = Make("Diamant", active: false);
        Diamant.AddComponent<SpriteRenderer>().sprite = Art("Diamant", 0.6f, 0.6f);
        Collider2D gem = Diamant.AddComponent<Collider2D>();
        gem.size = new Vector3(0.6f, 0.6f);
        gem.isTrigger = true;
        DiamantComportement diamant = Diamant.AddComponent<DiamantComportement>();
        diamant.particule = particule.transform;
        diamant.diamantSon = Diamant.AddComponent<AudioSource>();
        LineBestScore = Make("LineBestScore", active: false);
        LineBestScore.AddComponent<SpriteRenderer>().sprite = Art("Ligne", 5, 0.1f);
        LineBestScore.AddComponent<lineBestScoreComportement>();

        // The screens.
        GameObject canvas = Make("Canvas");
        GameObject uiGame = Make("UIGame", canvas);
        Label("Score", uiGame, "0").gameObject.AddComponent<ScoreInGame>();
        Label("Diamants", uiGame, "0").gameObject.AddComponent<DiamantInGame>();
        MenuPlay = Make("MenuPlay", canvas);
        GameObject reglage = Make("Reglage", MenuPlay);
        Animator reglageAnimator = reglage.AddComponent<Animator>();
        MenuMort = Make("MenuMort", canvas, active: false);
        Boutique = Make("Boutique", canvas, active: false);
        Animator boutiqueAnimator = Boutique.AddComponent<Animator>();
        Credits = Make("Credits", canvas, active: false);
        Animator creditsAnimator = Credits.AddComponent<Animator>();
        Action ouvrirBoutique = () =>
        {
            Boutique.SetActive(true);
            boutiqueAnimator.SetBool("Disparition", false);
        };

        MenuPlay.AddComponent<AnalyticsChangeScreen>().NameOfScreen = "Menu";
        GameObject titre = Make("Titre", MenuPlay);
        titre.AddComponent<Image>();
        titre.AddComponent<ChangeImageLanguage>().NameImage = "Titre";
        GameObject play = Make("play", MenuPlay);
        Bouton(play, play.AddComponent<GestionJeu>().OnClick, () => MenuPlay.SetActive(false));
        Bouton("shop", MenuPlay, ouvrirBoutique, () => MenuPlay.SetActive(false));
        Bouton("noads", MenuPlay, () => Store.BuyNoAds());
        Bouton("restore", MenuPlay, () => Store.Restore());
        Bouton("credits", reglage, () => Credits.SetActive(true), () => creditsAnimator.SetBool("Disparition", false),
            () => reglageAnimator.SetBool("DisparitionForCredits", true));
        GameObject website = Make("website", reglage);
        Bouton(website, website.AddComponent<OpenWebSite>().OnClick);
        Bouton("mute", reglage, musique.Mute);
        Bouton("unmute", reglage, musique.Resume);

        // The tutorial: hints, the four phrases and the ready line, and the countdown.
        Tuto = Make("Tuto", active: false);
        GameObject tutoUI = Make("TutoUI", Tuto);
        tutoUI.AddComponent<Image>();
        string[][] phrases =
        {
            new[] { "Touche à droite pour esquiver", "Tap right to dodge" },
            new[] { "Touche à gauche pour esquiver", "Tap left to dodge" },
            new[] { "Touche à gauche pour sauter sur le côté", "Tap left to jump to the side" },
            new[] { "Touche à droite pour revenir", "Tap right to jump back" },
            new[] { "Prêt ?", "Ready?" },
        };
        TutoGestion tuto = Tuto.AddComponent<TutoGestion>();
        tuto.PhrasesTuto = phrases.Select((p, i) =>
        {
            ChangerTexteLanguage texte = Label("Phrase" + i, Tuto, "", false).gameObject.AddComponent<ChangerTexteLanguage>();
            texte.frenchText = p[0];
            texte.englishText = p[1];
            return texte.gameObject;
        }).ToArray();
        tuto.Chrono = Label("Chrono", Tuto, "2", false);
        tuto.TutoUI = tutoUI;
        tuto.UIGame = uiGame;
        tuto.Jeu = Patterns;

        GestionPatterns patterns = Patterns.AddComponent<GestionPatterns>();
        Patterns.AddComponent<PatternControl>();
        patterns.tuto = Tuto;
        patterns.PiqueMilieuGauche = gauche.transform;
        patterns.PiqueMilieuDroit = droit.transform;
        patterns.FeinteGauche = feinteGauche.transform;
        patterns.FeinteDroite = feinteDroite.transform;
        patterns.SupportGauche = SupportGauche;
        patterns.SupportDroit = SupportDroit;
        patterns.diamant = Diamant;
        patterns.lineForBestScore = LineBestScore.transform;

        // The death menu.
        MenuMort.AddComponent<NumberGamePlayed>();
        MenuMort.AddComponent<MenuMortSuccess>();
        MenuMort.AddComponent<MenuMortAnalytics>();
        MenuMort.AddComponent<PubMenuMort>();
        MenuMort.AddComponent<AnalyticsChangeScreen>().NameOfScreen = "GameOver";
        Label("ScoreMort", MenuMort).gameObject.AddComponent<ScoreMenuMort>();
        GameObject retry = Make("retry", MenuMort);
        BackMenuPlayFromBoutique rejouer = retry.AddComponent<BackMenuPlayFromBoutique>();
        Bouton(retry, rejouer.OnClick);
        GameObject shopMort = Bouton(Make("shop", MenuMort, active: false), ouvrirBoutique);
        GameObject share = Make("share", MenuMort);
        Bouton(share, share.AddComponent<ShareFB>().OnClick);
        Text bonus = Label("BonusDiamant", MenuMort, "", false);
        DiamantAffichageMenuMort diamants = Label("DiamantsMort", MenuMort).gameObject.AddComponent<DiamantAffichageMenuMort>();
        diamants.retry = retry;
        diamants.bonusDiamant = bonus.gameObject;
        diamants.boutonBoutique = shopMort;
        GameObject voile = Make("VoileBlanc", MenuMort, active: false);
        voile.AddComponent<Image>();
        GameObject cadeau = Make("Cadeau", MenuMort, active: false);
        GameObject gift = Make("gift", MenuMort);
        Label("Attente", gift, "", false);
        FreeGiftGestion cadeauGratuit = gift.AddComponent<FreeGiftGestion>();
        Bouton(gift, cadeauGratuit.OnClick);
        cadeauGratuit.VoileBlanc = voile;
        cadeauGratuit.Cadeau = cadeau;
        cadeauGratuit.reward = cadeau;
        cadeauGratuit.bouttons = new[] { retry, share };
        cadeauGratuit.diamantAffichage = diamants;
        Bouton("claim", cadeau, () => cadeauGratuit.ValiderCadeau(Gain), () => cadeau.SetActive(false), () => voile.SetActive(false));

        // The shop and the credits.
        Boutique.AddComponent<AnalyticsChangeScreen>().NameOfScreen = "Boutique";
        GameObject apercu = Make("Apercu", Boutique);
        apercu.AddComponent<Image>();
        apercu.AddComponent<ActiveBallBoutique>();
        foreach (string skin in Skins)
        {
            GameObject bouton = Make(skin, Boutique);
            BallUnlocked ball = bouton.AddComponent<BallUnlocked>();
            ball.ballName = skin;
            Bouton(bouton, ball.OnClick).GetComponent<Image>().sprite = Resources.Load<Sprite>("Carre/" + skin);
        }
        GameObject back = Make("back", Boutique);
        BackMenuPlayFromBoutique retour = back.AddComponent<BackMenuPlayFromBoutique>();
        Bouton(back, retour.OnClick);
        foreach (BackMenuPlayFromBoutique b in new[] { rejouer, retour })
        {
            b.menuPlay = MenuPlay;
            b.menuBoutique = Boutique.transform;
            b.menuMort = MenuMort;
        }
        Credits.AddComponent<AnalyticsChangeScreen>().NameOfScreen = "Credits";
        Credits.AddComponent<MenuCredits>().plus50 = Label("Plus50", Credits, "+50", false).gameObject;
        GameObject backCredits = Make("back-credits", Credits);
        BackMenuReglage reglageRetour = backCredits.AddComponent<BackMenuReglage>();
        reglageRetour.animatorCredits = creditsAnimator;
        reglageRetour.animatorReglage = reglageAnimator;
        Bouton(backCredits, reglageRetour.OnClick);

        // The square.
        Joueur = Make("Joueur", null, -0.93f, -2, tag: "Player");
        Joueur.AddComponent<SpriteRenderer>();
        Collider2D carre = Joueur.AddComponent<Collider2D>();
        carre.size = new Vector3(0.8f, 0.8f);
        carre.isTrigger = true;
        Joueur.AddComponent<Rigidbody2D>();
        JoueurControl joueur = Joueur.AddComponent<JoueurControl>();
        joueur.mortSon = Joueur.AddComponent<AudioSource>();
        joueur.Saut = Joueur.AddComponent<AudioSource>();
        joueur.MenuMort = MenuMort;
        joueur.UIGame = uiGame;
    }
}
