/*
 * Wraps the Google Play Games leaderboard as a singleton. Start activates the platform, keeps the
 * object across scene loads and tries sign-in after one second. GetPlayerScore starts a chain:
 * TopScores_fn waits a second, loads the top scores into users and the local entry into player,
 * then getUserNames fetches display names for those IDs and sets isLeaderBoardReady. If assignData
 * runs before that flag is set, it can push rows whose names are still empty into the scene's
 * LevelWinFail.
 */
using System;
using UnityEngine;
using System.Collections;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

public class UserData
{
    public string name;
    public int score;
    public int rank;
    public string id;
}

public class LeaderBoardManager : SingeltonBase<LeaderBoardManager>
{
    /// <summary>
    /// GetPlayerScore clears this flag. Only the profile-load callback sets it again, and only when
    /// at least one profile comes back.
    /// </summary>
    public bool isLeaderBoardReady;
    List<UserData> users;
    UserData player;
    /// <summary>
    /// Number of rows requested from the top of the public all-time board.
    /// </summary>
    public int top_numbers = 5;
    public string leaderboard = "LEADERBOARD_ID_PLACEHOLDER";
    string[] U_names;
    bool isPlayerLoaded;
    // Use this for initialization
    void Start()
    {
        users = new List<UserData>();
        player = new UserData();
        Debug.Log("LB Call for Login");
        Debug.Log("LB Into android group");
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();
        DontDestroyOnLoad(gameObject);
        Invoke("LoginLeaderBoard", 1f);
    }

    /// <summary>
    /// The score is reported only while signed in; otherwise it is dropped without notice. The
    /// asynchronous result is only logged.
    /// </summary>
    public void OnAddScoreToLeaderBorad(long val)
    {
        if (Social.localUser.authenticated)
        {
            Debug.Log("LB Add score local user id:" + Social.localUser.id);
            Social.ReportScore(val, leaderboard, success =>
            {
                if (success) Debug.Log("LB Update Score Success: " + (val));
                else Debug.Log("LB Update Score Fail");
            });
        }
    }

    /// <summary>
    /// The cast needs Social.Active to be the PlayGamesPlatform activated in Start.
    /// </summary>
    public void OnShowLeaderBoard()
    {
        Debug.Log("LB Call to leaderboard");
        ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
    }
    void getUserNames() {
        Debug.Log("LB getuserNamesFuntion");
        // The array is one slot longer than users so the last slot can hold the player's ID. With
        // 5 top users it has 6 entries: indices 0–4 come from users and index 5 from player.
        U_names = new string[users.Count + 1];
        for (int i = 0; i < U_names.Length - 1; i++) {
            U_names[i] = users[i].id;
            Debug.Log("!! getUserNames----==="+U_names[i]);
        }
        U_names[U_names.Length-1]=player.id;
        // Profiles are matched back by ID. A match on player.id sets only player's name, so if the
        // player is also in the top list, that user row keeps the empty name set in TopScores_fn.
        PlayGamesPlatform.Instance.LoadUsers(U_names, (uProfiles) => {
            if (uProfiles.Length != 0)
            {
                for (int j = 0; j < uProfiles.Length; j++)
                {
                    if (uProfiles[j].id == player.id) {
                        player.name = uProfiles[j].userName;
                    }
                    
                    else {
                        for (int k = 0; k < users.Count; k++) {
                            if (users[k].id == uProfiles[j].id) {
                                users[k].name = uProfiles[j].userName;
                            }
                        }
                    }
                }
                // This is set only when profiles came back; an empty result leaves the flag false.
                isLeaderBoardReady = true;
            }
            else
            {
                Debug.Log("LB no user profiles found");
            }
        });
    }

    public void TopScores()
    {
        StartCoroutine(TopScores_fn());
    }
    IEnumerator TopScores_fn()
    {
        // users is cleared only after this one-second wait, so the earlier rows remain until then.
        yield return new WaitForSeconds(1f);

        users.Clear();
        List<string> names = new List<string>();
        PlayGamesPlatform.Instance.LoadScores(
            leaderboard,
            LeaderboardStart.TopScores,
            top_numbers,
            LeaderboardCollection.Public,
            LeaderboardTimeSpan.AllTime,
            (data) =>
            {
                if (data.Valid)
                {
                    for (int i = 0; i < data.Scores.Length; i++)
                    {
                        // Score values are longs and are narrowed to int here.
                        int val = (int)data.Scores[i].value;
                        int rank = data.Scores[i].rank;
                        string uid = data.Scores[i].userID;
                        UserData user = new UserData();
                        user.name = string.Empty;
                        user.rank = rank;
                        user.score = val;
                        user.id = uid;
                        users.Add(user);
                    }
                    // When PlayerScore is null, player keeps its earlier values, including the ID
                    // set in GetPlayerScore.
                    if (data.PlayerScore != null)
                    {
                        player.score = (int)data.PlayerScore.value;
                        player.rank = data.PlayerScore.rank;
                        player.id = data.PlayerScore.userID;
                    }
                      
                    // Names are requested only after a valid load; an invalid response leaves
                    // isLeaderBoardReady false.
                    getUserNames();  
                        }
                else
                {
                    Debug.Log("data invalid in leaderboard");
                }
            });
    }

    /// <summary>
    /// Pushes each top row in list order, then the player row. Both steps look up the first
    /// LevelWinFail found, and nothing is pushed if none exists.
    /// </summary>
    public void assignData()
    {
        LevelWinFail hudScript = GameObject.FindObjectOfType<LevelWinFail>();
        if (hudScript != null)
        {
            for (int i = 0; i < users.Count;i++)
            {
                hudScript.setUserData(users[i].rank, users[i].name, users[i].score);
            }
        }
        else
        {
            Debug.Log("LB No Hud Script found");
        }

        getPlayerScoreFromID();
    }

    void getPlayerScoreFromID()
    {
        LevelWinFail hudScript = GameObject.FindObjectOfType<LevelWinFail>();
        if (hudScript != null)
        {
            hudScript.setPlayerDataInRow(player.rank, player.name, player.score);
        }
        else
        {
            Debug.Log("LB No Hudscript found Player");
        }
    }

    public void GetPlayerScore()
    {
        // Resets readiness so the flag reads false until the new names arrive.
        isLeaderBoardReady = false;
        isPlayerLoaded = false;
        // This ID remains in player.id only if the load returns no PlayerScore.
        player.id = "1245585";
        Debug.Log("LB GetPlayerScore");
        Debug.Log("LB Calling Top Score");
        TopScores();
    }

    /// <summary>
    /// Uses the same ID matching as the callback in getUserNames.
    /// </summary>
    void assignToPlayer(IUserProfile[] uProfiles)
    {
        if (uProfiles.Length > 0)
        {
            for (int j = 0; j < uProfiles.Length; j++)
            {
                if (uProfiles[j].id == player.id)
                {
                    player.name = uProfiles[j].userName;
                }

                else
                {
                    for (int k = 0; k < users.Count; k++)
                    {
                        if (users[k].id == uProfiles[j].id)
                        {
                            users[k].name = uProfiles[j].userName;
                        }
                    }
                }
            }
            isLeaderBoardReady = true;
        }
        else
        {
            Debug.Log("LB no user profiles found");
        }
    }
    void LoginLeaderBoard() {

        Debug.Log("LB Login Call");
        // OnLoginResult only logs the outcome. OnAddScoreToLeaderBorad checks
        // Social.localUser.authenticated on its own.
        Social.localUser.Authenticate(OnLoginResult);
    }

    

    
    static Action<bool> loginCallback;
    static void OnLoginResult(bool success)
    {
        if (success)
        {
            Debug.Log("LB Login Sucess");
            
        }
        else
        {
            Debug.Log("LB Login failed");
        }
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
