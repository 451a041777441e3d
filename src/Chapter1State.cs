/// <summary>
/// Chapter1Control.state 값 중 다른 스크립트가 이름으로 쓰는 단계
/// </summary>
public static class Chapter1State
{
	// 히든 챕터 시작 ( Chapter1_2000 )
	public const int J1_3_5 = 2000;
	public const int NEW_WORLD_2003 = 2003;
	public const int NEW_WORLD_2249 = 2249;
}
