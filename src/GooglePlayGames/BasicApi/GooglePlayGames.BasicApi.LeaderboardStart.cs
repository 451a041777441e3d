/*
 * Where a leaderboard view starts, numbered from 1: top scores or centred on the player.
 */
using GooglePlayGames.OurUtils;
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
        public enum LeaderboardStart {
                TopScores = 1,
                PlayerCentered = 2
        }
}
