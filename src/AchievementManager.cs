using UnityEngine;

/// <summary>
/// 업적 달성을 Social(게임 서비스)에 알리는 스크립트
/// </summary>
public class AchievementManager : MonoBehaviour
{
	public void ClearAchievement(string id)
	{
		Social.ReportProgress(id, 100.0, (bool success) => {
			print("achievement " + id + " : " + success);
		});
	}
}
