/*
 * Wraps Unity's Social API: Login stores in isLogin whether authentication succeeded, and the
 * other two methods open the platform's leaderboard and achievement screens.
 */
using UnityEngine;

/// <summary>
/// 로그인, 리더보드, 업적 화면을 Social(게임 서비스)로 여는 스크립트
/// </summary>
public class MadnessLeaderBoardControl : MonoBehaviour
{
	private static MadnessLeaderBoardControl _instance;
	public bool isLogin;

	public static MadnessLeaderBoardControl instance
	{
		get { return _instance; }
	}

	void Awake()
	{
		// The last one to wake becomes instance.
		_instance = this;
	}

	public void Login()
	{
		Social.localUser.Authenticate((bool success) => {
			isLogin = success;
		});
	}

	public void OpenLeaderboard()
	{
		Social.ShowLeaderboardUI();
	}

	public void OpenAchievement()
	{
		Social.ShowAchievementsUI();
	}
}
