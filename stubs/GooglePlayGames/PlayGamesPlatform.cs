// Stand-in for the Google Play Games plug-in's platform: sign-in is local, and each leaderboard
// keeps the scores reported to it in memory and prints them on standard output when shown.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform instance;

        readonly LocalPlayer player = new LocalPlayer();
        readonly Dictionary<string, List<long>> boards = new Dictionary<string, List<long>>();
        string defaultBoard;

        public static bool DebugLogEnabled { get; set; }

        /// <summary>
        /// Makes the one platform Social.Active.
        /// </summary>
        public static void Activate()
        {
            if (instance == null)
            {
                instance = new PlayGamesPlatform();
            }
            Social.Active = instance;
        }

        public ILocalUser localUser
        {
            get { return player; }
        }

        public void SetDefaultLeaderboardForUI(string board)
        {
            defaultBoard = board;
        }

        /// <summary>
        /// Keeps the score on the board when the player is signed in; the callback tells whether
        /// it was kept.
        /// </summary>
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (DebugLogEnabled)
            {
                Debug.Log("ReportScore " + score + " to " + board);
            }
            if (player.authenticated)
            {
                Scores(board).Add(score);
            }
            callback(player.authenticated);
        }

        public void ShowLeaderboardUI()
        {
            ShowLeaderboardUI(defaultBoard);
        }

        public void ShowLeaderboardUI(string board)
        {
            Console.WriteLine("Leaderboard " + board + ":");
            foreach (long score in Scores(board))
            {
                Console.WriteLine("  " + score);
            }
        }

        List<long> Scores(string board)
        {
            if (!boards.ContainsKey(board))
            {
                boards[board] = new List<long>();
            }
            return boards[board];
        }
    }
}
