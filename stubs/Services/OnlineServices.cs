// Stand-in for OnlineServices, the game's cloud (PlayFab) wrapper: sign-in, custom data, stats and leaderboard.
// No server here: the accounts live in OnlineServices.json in Application.persistentDataPath, and every answer
// comes through the EventManager on a later frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

public static class OnlineServices
{
    /// <summary>One row of a leaderboard answer.</summary>
    public class LeaderboardEntry
    {
        public string DisplayName;
        public int StatValue;
    }

    private class Account
    {
        public string Id;
        public string DisplayName;
        public Dictionary<string, string> Data = new Dictionary<string, string>();
        public Dictionary<string, int> Stats = new Dictionary<string, int>();
    }

    private class AccountFile
    {
        public string DeviceAccountId;
        public List<Account> Accounts = new List<Account>();
    }

    public static bool IsLogin { get; private set; }

    /// <summary>The signed-in account's display name; null when not signed in.</summary>
    internal static string DisplayName { get; private set; }

    static OnlineServices()
    {
        EngineHost.OnReset += () =>
        {
            IsLogin = false;
            DisplayName = null;
        };
    }

    private static string FilePath
    {
        get { return Path.Combine(Application.persistentDataPath, "OnlineServices.json"); }
    }

    /// <summary>Signs in this device's account, making it the first time.</summary>
    public static void LoginInEditor()
    {
        ServiceRunner.Later(events =>
        {
            AccountFile file = Load();
            Account account = file.Accounts.Find(a => a.Id == file.DeviceAccountId);
            bool isNew = account == null;
            if (isNew)
            {
                account = new Account
                {
                    Id = Guid.NewGuid().ToString("N"),
                    DisplayName = "Player" + (file.Accounts.Count + 1)
                };
                file.Accounts.Add(account);
                file.DeviceAccountId = account.Id;
                Save(file);
            }
            IsLogin = true;
            DisplayName = account.DisplayName;
            if (isNew)
            {
                events.OnNewUserCreatedEvent.Invoke();
            }
            else
            {
                events.OnUserAlreadyExistEvent.Invoke();
            }
        });
    }

    public static void SignInWithGooglePlayServices()
    {
        ServiceRunner.Later(events => events.OnLoginFailedEvent.Invoke());
    }

    public static void SignInWithGameCenter()
    {
        ServiceRunner.Later(events => events.OnLoginFailedEvent.Invoke());
    }

    public static void UpdatePlayerStat(string statName, int value)
    {
        ServiceRunner.Later(events =>
        {
            AccountFile file = Load();
            Account account = SignedIn(file);
            if (account == null)
            {
                events.OnUpdateStatFailedEvent.Invoke();
                return;
            }
            account.Stats[statName] = value;
            Save(file);
            events.OnUpdateStatSucessEvent.Invoke();
        });
    }

    /// <summary>Called through OnlineServicesManager.SaveUserCustomData.</summary>
    internal static void SaveUserCustomData(string key, string json)
    {
        ServiceRunner.Later(events =>
        {
            AccountFile file = Load();
            Account account = SignedIn(file);
            if (account == null)
            {
                events.OnUserCustomDataSendFailedEvent.Invoke();
                return;
            }
            account.Data[key] = json;
            Save(file);
            events.OnUserCustomDataSendSuccesEvent.Invoke();
        });
    }

    public static void GetUserCustomData(string key)
    {
        ServiceRunner.Later(events =>
        {
            Account account = SignedIn(Load());
            string json;
            if (account == null)
            {
                events.OnUserCustomDataRecievingFailedEvent.Invoke();
            }
            else if (!account.Data.TryGetValue(key, out json) || string.IsNullOrEmpty(json))
            {
                events.OnUserCustomDataEmptyEvent.Invoke();
            }
            else
            {
                events.OnGetUserCustomDataRecievingSuccesEvent.Invoke(json);
            }
        });
    }

    /// <summary>Every account's value of the stat, best first, into the scene's leaderboard views.</summary>
    public static void GetLeaderboard(string statName)
    {
        ServiceRunner.Later(events =>
        {
            AccountFile file = Load();
            if (SignedIn(file) == null)
            {
                events.OnLeaderboardFailedToLoadEvent.Invoke();
                return;
            }
            List<LeaderboardEntry> leaderboard = file.Accounts.Where(a => a.Stats.ContainsKey(statName))
                .OrderByDescending(a => a.Stats[statName])
                .Select(a => new LeaderboardEntry { DisplayName = a.DisplayName, StatValue = a.Stats[statName] })
                .ToList();
            LeaderboardView.ShowAll(leaderboard);
            if (leaderboard.Count == 0)
            {
                events.OnLeaderboardEmptyEvent.Invoke();
                return;
            }
            events.OnLeaderboardReadyEvent.Invoke();
            events.OnLeaderboardReadyToShow.Invoke();
        });
    }

    private static Account SignedIn(AccountFile file)
    {
        return IsLogin ? file.Accounts.Find(a => a.Id == file.DeviceAccountId) : null;
    }

    private static AccountFile Load()
    {
        if (!File.Exists(FilePath))
        {
            return new AccountFile();
        }
        return JsonConvert.DeserializeObject<AccountFile>(File.ReadAllText(FilePath)) ?? new AccountFile();
    }

    private static void Save(AccountFile file)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(FilePath, JsonConvert.SerializeObject(file, Formatting.Indented));
    }
}
