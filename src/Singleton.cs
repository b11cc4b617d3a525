/*
 * Holds game state shared across scenes in one plain C# object, created once through the static
 * Instance field. It stores the selected character, environment and stick as enum name strings,
 * along with the game type and several flags. It also maps character display names to the
 * Characters enum, loads scenes by name, and checks and deducts the golden gilli balance kept in
 * GameDataManager.
 */
using System.Collections.Generic;
using UnityEngine;
using Events;
using UnityEngine.SceneManagement;

public class Singleton
{
    public enum Characters
   {
        Veer,
        Andy,
       Dangelo,
       Kartik,
       Maria,
       Iqbal
   }
    public Dictionary<string, Characters> ListOfCharcters = new Dictionary<string, Characters>();

    public enum Environment
    {
        Village,
        Stadium,
        Street
    }

    public enum Sticks
    {
        CoolGlow,
        Fire,
        Flag,
        Saber,
        Metal,
        Modern,
        Spring,
        Culture,
        Blue,
        Yellow

    }
    public enum Scenes
    {
        MainMenu,
        Village,
        GameOver,
        Stadium
    }
    
    public enum Mode
    {
        Arcade,
        Time,
        Hit,
        Points,
        SingleWicket
    }
    public enum GameType
    {
        Singleplayer,
        Multiplayer
    }
    public GameType Gametype;

    public const string dangelo = "D`angelo";
    public const string Missed = "You Missed!";
    public const string Out = "Out!";
    public static Singleton Instance = new Singleton();
    public string SelectedCharacter = Characters.Iqbal.ToString();
    public string SelectedEnvironment = Environment.Village.ToString();
    public string SelectedStick = Sticks.Culture.ToString();
    public static string WantToUnlockMode;
    
    public bool IsAdShown = true;



    public bool isGameOver;
    public int LevelLoaded;
    public Singleton()
    {
        ListOfCharcters.Add(Characters.Andy.ToString(), Characters.Andy);
        ListOfCharcters.Add(Characters.Iqbal.ToString(), Characters.Iqbal);
        ListOfCharcters.Add(Characters.Veer.ToString(), Characters.Veer);
        // Dangelo is keyed by the dangelo constant, which holds a backtick, rather than by its
        // enum name; every other character is keyed by its enum name.
        ListOfCharcters.Add(Singleton.dangelo, Characters.Dangelo);
        ListOfCharcters.Add(Characters.Maria.ToString(), Characters.Maria);
        ListOfCharcters.Add(Characters.Kartik.ToString(), Characters.Kartik);
    }
    public void LoadLevel(string Name)
    {
        // Time.timeScale persists across scene loads, so resetting it first keeps a scene loaded
        // from a paused state from starting frozen.
        Time.timeScale = 1;
        SceneManager.LoadScene(Name);
    }

    public bool CheckCoinsStatus(int amount)
    {
        // Equality counts as enough: a balance of 100 with amount 100 returns true.
        if(GameDataManager.Instance.Gamedata.GolodenGillis>=amount)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void DeductCoins(float amount)
    {
        // When the balance is short nothing changes and nothing is reported: 150 minus 100 leaves
        // 50, but 80 with amount 100 stays 80.
        if(GameDataManager.Instance.Gamedata.GolodenGillis>=amount)
        {
            float _coins = GameDataManager.Instance.Gamedata.GolodenGillis;
            _coins -= amount;
            GameDataManager.Instance.Gamedata.GolodenGillis = _coins;
        }
    }

}
