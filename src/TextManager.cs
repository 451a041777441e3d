using UnityEngine;
using System.Collections;

/// <summary>
/// 안내/시스템 메시지창의 공통 부분: 텍스트 라벨, 페이드용 TweenAlpha, 타이핑 상태값
/// </summary>
public abstract class TextManager : MonoBehaviour
{
	public UILabel textLabel;
	public float typingSpeed = 0.1f;

	// 메시지창 페이드 인/아웃 ( 같은 GameObject에 붙어 있음 )
	protected TweenAlpha ta;

	// s: 원본 문자열, tempStr: 화면에 찍히는 문자열
	protected string s;
	protected string tempStr;
	protected int count;
	protected int len;
	// 아이템 획득 메시지일 때 EvidenceList 안의 아이템 위치
	protected int index;

	// 컬러 문자열의 시작/끝 위치
	protected int findStartNum;
	protected int findEndNum;

	protected bool isNextFlag;		// 창이 닫힐 때 GameManager.NextProcess 호출 여부
	protected bool isFinished;		// 타이핑 중이면 true
	protected bool isReady;			// 창이 열리거나 닫히는 중이면 true ( 터치 무시 )

	// NGUI 컬러 태그 ( 모두 8글자 )
	protected string colortext1 = "[FF0000]";
	protected string colortext2 = "[FFFF00]";
	protected string colortext3 = "[00FF00]";
	protected string colortext4 = "[7CC6FF]";
	protected string colortext5 = "[FF8C00]";

	protected virtual void Awake()
	{
		ta = GetComponent<TweenAlpha>();
	}

	public void Init(string index)
	{
		Init(index, false, null);
	}

	public void Init(string index, bool isNext)
	{
		Init(index, isNext, null);
	}

	/// <summary>
	/// 메시지를 호출하고 타이핑을 시작하게 하는 메소드
	/// </summary>
	/// <param name="index">메시지 index</param>
	/// <param name="isNext">다음 진행여부</param>
	/// <param name="panel">메시지창이 닫힐 때 다시 보이게 할 판넬</param>
	public abstract void Init(string index, bool isNext, UIPanel panel);

	protected abstract IEnumerator Typing();

	/// <summary>
	/// 페이드 인이 끝나면 타이핑을 시작하게 하는 코루틴
	/// </summary>
	protected IEnumerator ShowPanel()
	{
		yield return new WaitForSeconds(ta.duration);
		isReady = false;
		StartCoroutine(Typing());
	}

	/// <summary>
	/// 타이핑을 멈추고 메시지창을 페이드 아웃 시키는 메소드
	/// </summary>
	protected virtual void HidePanel()
	{
		StopAllCoroutines();
		isFinished = false;
		isReady = true;
		ta.to = 0f;
		ta.from = 1f;
		ta.ResetToBeginning();
		ta.enabled = true;
	}
}
