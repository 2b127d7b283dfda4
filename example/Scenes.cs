/*
 * Maps each scene name to a builder that Engine.Frame calls after clearing the previous scene's
 * objects, so each load builds a fresh set. A builder makes objects through Add, since a new
 * GameObject joins the loaded scene. It sets the scripts' public fields and wires Button listeners
 * straight to script methods, so Engine.Click runs them. Hidden, Prefab and Back cover objects
 * that start inactive, stay out of the scene, or lead back to a menu.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene that the scripts load, in place of the scene files, with the fields that the
/// scripts use wired as the inspector would.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Screen.width = 1080;
        Screen.height = 1920;
        // Keys must match the names the scripts pass to LoadScene; an unregistered name throws
        // KeyNotFoundException on the next frame.
        Engine.Scenes["menuScene"] = MenuScene;
        Engine.Scenes["SampleScene"] = SampleScene;
        Engine.Scenes["Store"] = Store;
        Engine.Scenes["Config"] = Config;
        Engine.Scenes["Highscores"] = Highscores;
    }

    static void MenuScene()
    {
        ControllUiMenu controller = Add<ControllUiMenu>("Menu");
        controller.loadingCir = new GameObject("Loading");
        Button("Start", controller.start);
        Button("Store", controller.Store);
        Button("Config", controller.Config);
        Button("HighScore", controller.HighScore);
        Button("Quit", controller.Quit);
        Add<popUpScript>("PopUp");
    }

    static void SampleScene()
    {
        GameController game = Add<GameController>("GameController");
        game.scoreText = Add<Text>("Score");
        game.scoreTextPause = Add<Text>("PauseScore");
        game.gameOverText = Add<Text>("Title");
        game.pauseButton = Button("Pause", game.OnPause);
        // Play calls the same OnPause as Pause, so both buttons run one method; Play starts
        // hidden.
        game.playButton = Hidden(Button("Play", game.OnPause).gameObject);
        game.extraLife = Hidden(Button("ExtraLife", game.ShowVideoAd).gameObject);
        game.gameOvertexto = Hidden(new GameObject("GameOver"));
        // Enemy and Coin are only templates: their clones, named "Enemy(Clone)" and "Coin(Clone)",
        // are what Find and Show see.
        game.enemy = Prefab("Enemy");
        game.coin = Prefab("Coin");
        game.myAnimator = Add<Animator>("Smoke");
        game.fumaca = game.myAnimator.gameObject;
        game.ad = Add<admob>("Ads");
        Audios audios = Add<Audios>("Audios");
        // PlaySound looks up its AudioSource on this same object, and the only clip it can match
        // is one named "explosion".
        audios.gameObject.AddComponent<AudioSource>();
        audios.clips = new[] { new AudioClip { name = "explosion" } };
        manager restart = Add<manager>("Restart");
        restart.gameObject.AddComponent<Button>().onClick.AddListener(restart.Reload);
        Back("Menu");
    }

    static void Store()
    {
        doubleCoins buy = Add<doubleCoins>("Buy");
        buy.gameObject.AddComponent<Button>().onClick.AddListener(buy.doubleCoinsFunc);
        MoedasImprime coins = Add<MoedasImprime>("Coins");
        coins.totalMoedasText = coins.gameObject.AddComponent<Text>();
        Back("Back");
    }

    static void Config()
    {
        Dropdown character = Add<Dropdown>("Character");
        character.gameObject.AddComponent<Personagem>().dropdown = character;
        Dropdown mode = Add<Dropdown>("Mode");
        mode.gameObject.AddComponent<modoDeJogo>().dropdown = mode;
        Back("Back");
    }

    static void Highscores()
    {
        highText high = Add<highText>("Highscores");
        high.highscoreEtext = Add<Text>("Easy");
        high.highscoreMtext = Add<Text>("Medium");
        high.highscoreHtext = Add<Text>("Hard");
        Back("Back");
    }

    static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    static Button Button(string name, Action onClick)
    {
        Button button = Add<Button>(name);
        button.onClick.AddListener(onClick);
        return button;
    }

    static GameObject Hidden(GameObject target)
    {
        // An inactive object gets no Start or Update, is missed by Find and is not printed.
        target.SetActive(false);
        return target;
    }

    // A prefab is kept out of the scene; its clones stand in it.
    static GameObject Prefab(string name)
    {
        GameObject prefab = new GameObject(name);
        // The constructor has already added it to Engine.Objects, so it is taken back out.
        Engine.Objects.Remove(prefab);
        return prefab;
    }

    static void Back(string name)
    {
        // No Button is added, so Engine.Click presses this object by calling OnMouseUp on its
        // scripts.
        menu back = Add<menu>(name);
        back.loadingCir = new GameObject("Loading");
        back.isVoltar = true;
    }
}
