/*
 * Leaderboard scope, numbered from 1: public or social.
 */
using GooglePlayGames.OurUtils;
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
	public enum LeaderboardCollection
    {
		Public = 1,
		Social = 2
	}
}
