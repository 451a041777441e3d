using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

public class UIManager : MonoBehaviour {
	private const string sendMailAddress = "sender@studio.example";
	private const string sendMailPassword = "YOUR_SMTP_PASSWORD";
	private const string receiveMailAddress = "support@publisher.example";

	private static UIManager _instance;

	public static UIManager instance{
		set{ _instance = value; }
		get{ return _instance; }
	}

	// 옵션 패널
	 public UIPanel optionPanel;

	// 맵 패널
	public UIPanel mapPanel;

	// 인벤토리 패널
	public UIPanel inventoryPanel;

	// 나가기 패널
	public UIPanel exitPanel;

	// 끝 패널
	public UIPanel profilePanel;
	public UISprite profileSprite;

	// 퀘스트 패널
	public UIPanel questPanel;
	public UILocalize quest;
	// 힌트 버튼
	public UIPanel HinBtn;
	// 다이아 구매 패널
	public UIPanel HintBicPanel;
	// 힌트 패널
	public UIPanel HintPanel;
	// 힌트 텍스트 레이블
	public UILabel ChangeTextLabel;

	public UISprite QuestAlarm;
	public UISprite QuestIcon;

	// 이메일 패널
	public UIPanel EmailPanel;

	// 문의 이메일 보내기 확인 패널
	public UIPanel EmailConfirmPanel;

	// 문의 이메일 에러 패널
	public UIPanel EmailSendErrorPanel;

	// 로딩 패널
	public GameObject loading;

	// 실제 값 레이블
	public UILabel sentenceLabel;
	public UILabel emailLabel;

	// 문의 이메일 전송 패널 임시 레이블 값 저장
	public UILabel tempSentenceLabel;
	public UILabel tempEmailLabel;

	// 문의 이메일 에러 값
	public UILabel EmailSendErrorLabel;

	// 메일 서버 (인스펙터에서 설정)
	public string smtpHost = "smtp.gmail.com";

	/// <summary>
	/// The first run saves quest "0" as the empty state and greys out the quest icon.
	/// </summary>
	void Awake() {
		_instance = this;

		if (!PlayerPrefs.HasKey ("Quest")) {
			PlayerPrefs.SetString ("Quest", "0");
			QuestIcon.color = Color.gray;
			QuestIcon.GetComponent<BoxCollider> ().enabled = false;
		}
	}

	/// <summary>
	/// 옵션 패널을 보여줌
	/// </summary>
	public void ShowOptionPanel() {
		optionPanel.alpha = 1;
	}
	/// <summary>
	/// 옵션 패널을 보여지지 않게 함
	/// </summary>
	public void HideOptionPanel() {
		// Hiding the option panel is left to GameManager.Resume.
		GameManager.instance.Resume ();
	}

	/// <summary>
	/// 맵 패널을 보여줌
	/// </summary>
	public void ShowMapPanel() {
		// The map is shown and hidden by tinting it and enabling its collider, not by alpha.
		mapPanel.GetComponentInChildren<UISprite> ().color = Color.white;
		mapPanel.GetComponentInChildren<BoxCollider> ().enabled = true;
	}

	/// <summary>
	/// 맵 패널을 보여지지 않게 함
	/// </summary>
	public void HideMapPanel() {
		mapPanel.GetComponentInChildren<UISprite> ().color = Color.gray;
		mapPanel.GetComponentInChildren<BoxCollider> ().enabled = false;
	}

	/// <summary>
	/// 인벤토리 패널을 보여줌
	/// </summary>
	public void ShowInventoryPanel() {
		inventoryPanel.alpha = 1;
	}

	/// <summary>
	/// 인벤토리 패널을 보여지지 않게 함
	/// </summary>
	public void HideInventoryPanel() {
		inventoryPanel.alpha = 0;
	}

	/// <summary>
	/// 나가기 패널을 보여줌
	/// </summary>
	public void ShowExitPanel() {
		exitPanel.alpha = 1;
	}
	public void GoTitle() {
		GlobalMethod.instance.Save ();
		GlobalMethod.instance.MovePrevScene ();
	}

	/// <summary>
	/// 나가기 패널을 보여지지 않게 함
	/// </summary>
	public void HideExitPanel() {
		exitPanel.alpha = 0;
	}

	/// <summary>
	/// Saves the quest key so it persists, turns on the icon and sets the new-quest alarm.
	/// </summary>
	public void SetQuestPanel(string key) {
		print ("key : " + key);
		quest.key = key;
		quest.Localize ();
		PlayerPrefs.SetString ("Quest", key);
		QuestIcon.color = Color.white;
		QuestIcon.GetComponent<BoxCollider> ().enabled = true;
		QuestAlarm.alpha = 1f;
	}

	/// <summary>
	/// "0" is the marker for no active quest, the same one Awake sets.
	/// </summary>
	public void DeleteQuestPanel() {
		PlayerPrefs.SetString ("Quest", "0");
		QuestIcon.color = Color.gray;
		QuestAlarm.alpha = 0f;
		QuestIcon.GetComponent<BoxCollider> ().enabled = false;
	}

	/// <summary>
	/// Calling this again while the panel is open closes it; opening it clears the alarm.
	/// </summary>
	public void ShowQuestPanel() {
		if (questPanel.alpha == 1) {
			HideQuestPanel ();
		} else {
			questPanel.alpha = 1;
			QuestAlarm.alpha = 0f;
		}
	}

	public void HideQuestPanel() {
		questPanel.alpha = 0;
	}

	public void ShowProfilePanel() {
		// The stored language picks the ending image, and any unlisted language gets the English
		// one.
		if (PlayerPrefs.GetString ("Language") == "한국어") {
			profileSprite.spriteName = "finish_K";
		} else if (PlayerPrefs.GetString ("Language") == "Japanese") {
			profileSprite.spriteName = "finish_jp";
		} else {
			profileSprite.spriteName = "finish_E";
		}
		profilePanel.alpha = 1;
	}
	public void HideProfilePanel() {
		profilePanel.alpha = 0;
	}

	/// <summary>
	/// 힌트 버튼을 보여줌
	/// </summary>
	public void ShowHintBtn() {
		HinBtn.alpha = 1;
	}
	/// <summary>
	/// 힌트 안내 패널을 보여줌
	/// </summary>
	public void ShowHintPanel() {
		HintPanel.alpha = 1;
	}

	// 이메일 전송
	public void ShowEmailPanel() {
		EmailPanel.alpha = 1;
	}

	public void HideEmailPanel() {
		EmailPanel.alpha = 0;
	}

	/// <summary>
	/// 힌트 안내 패널을 보여지지 않게 함
	/// </summary>
	public void CloseHintPanel() {
		HintPanel.alpha = 0;
	}
	/// <summary>
	/// 인터넷에 있는 힌트를 연결시킴
	/// </summary>
	public void ConnectHintPanel() {
		Application.OpenURL ("http://blog.studio.example/hint");
		CloseHintPanel ();
	}
	/// <summary>
	/// 다이아(BIC) 구매 확인 패널을 보여줌
	/// </summary>
	public void ShowHintBicPanel() {
		// Japanese players go to the e-mail panel instead of the purchase panel.
		if (PlayerPrefs.GetString ("Language") == "Japanese") {
			ShowEmailPanel ();
		} else {
			// States above 499 use a different hint text.
			if (Chapter1Control.instance.state > 499) {
				ChangeTextLabel.text = Localization.Get ("Hint4_1");
			}
			HintBicPanel.alpha = 1;
		}
	}
	/// <summary>
	/// 다이아(BIC) 구매 확인 패널을 보이지 않게 함
	/// </summary>
	public void HideHintBicPanel() {
		HintBicPanel.alpha = 0;
	}

	// 이메일 보내기
	public void ReadySendMail() {
		// Only checks that the address is not empty and contains "@"; both failures show the same
		// error key.
		if (emailLabel.text == string.Empty) {
			ShowSendEmailErrorPanel ();
			EmailSendErrorLabel.GetComponent<UILocalize> ().key = "Email_Error1";
			EmailSendErrorLabel.GetComponent<UILocalize> ().Localize ();
			return;
		} else {
			if (!emailLabel.text.Contains ("@")) {
				ShowSendEmailErrorPanel ();
				EmailSendErrorLabel.GetComponent<UILocalize> ().key = "Email_Error1";
				EmailSendErrorLabel.GetComponent<UILocalize> ().Localize ();
				return;
			}
		}
		ShowSendEmailConfirmPanel ();
	}

	public void ShowSendEmailConfirmPanel() {
		EmailConfirmPanel.alpha = 1;
	}
	public void HideSendEmailConfirmPanel() {
		EmailConfirmPanel.alpha = 0;
	}

	public void ShowSendEmailErrorPanel() {
		EmailSendErrorPanel.alpha = 1;
	}

	public void HideSendEmailErrorPanel() {
		EmailSendErrorPanel.alpha = 0;
	}

	/// <summary>
	/// Sends synchronously, so the frame blocks until the SMTP call returns; a failed send hides the
	/// loading indicator and shows the error (ErrorMsg), keeping the fields.
	/// </summary>
	private void TempSendMail () {
		loading.SetActive (true);
		MailMessage mail = new MailMessage ();
		// The player's address goes in the body because the message is sent from the fixed sender
		// account.
		string body = string.Format("User Email : {0}" + System.Environment.NewLine 
			+ System.Environment.NewLine + "[ Body ]" + System.Environment.NewLine
			+ System.Environment.NewLine + "{1}", emailLabel.text, sentenceLabel.text);

		mail.From = new MailAddress (sendMailAddress);
		mail.To.Add (receiveMailAddress);
		mail.Subject = "질문입니다";
		mail.Body = body;

		SmtpClient smtp = new SmtpClient (smtpHost);
		// Port 587 with EnableSsl uses STARTTLS on the mail server.
		smtp.Port = 587;
		smtp.Credentials = new System.Net.NetworkCredential (sendMailAddress, sendMailPassword);
		smtp.EnableSsl = true;
		// This sets a process-wide callback that accepts a certificate only when there are no
		// policy errors.
		ServicePointManager.ServerCertificateValidationCallback = delegate(object s, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors) { return sslPolicyErrors == SslPolicyErrors.None; };

		try {
			smtp.Send (mail);
		} catch (System.Exception) {
			// SmtpException, or a TLS handshake refused (AuthenticationException), which Send does not wrap.
			loading.SetActive (false);
			ErrorMsg ();
			return;
		} finally {
			mail.Dispose ();
			smtp.Dispose ();
		}
		loading.SetActive (false);
		sentenceLabel.text = string.Empty;
		emailLabel.text = string.Empty;
		tempSentenceLabel.text = string.Empty;
		tempEmailLabel.text = string.Empty;
		HideSendEmailConfirmPanel ();
		HideEmailPanel ();
	}

	/// <summary>
	/// Reports offline as Email_Error3 and any other failure as Email_Error4.
	/// </summary>
	private void ErrorMsg() {
		HideSendEmailConfirmPanel ();
		ShowSendEmailErrorPanel ();
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			EmailSendErrorLabel.GetComponent<UILocalize> ().key = "Email_Error3";
		} else {
			EmailSendErrorLabel.GetComponent<UILocalize> ().key = "Email_Error4";
		}
		EmailSendErrorLabel.GetComponent<UILocalize> ().Localize ();
	}

	/// <summary>
	/// Waits 0.3 s after showing the loading indicator so it is drawn before the blocking send.
	/// </summary>
	IEnumerator Ready() {
		loading.SetActive (true);
		yield return new WaitForSeconds (0.3f);

		TempSendMail ();
	}

	private void SendMail () {
		// Reachability is checked first so an offline send fails at once, without a network
		// attempt.
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			HideSendEmailConfirmPanel ();
			ShowSendEmailErrorPanel ();
			EmailSendErrorLabel.GetComponent<UILocalize> ().key = "Email_Error3";
			EmailSendErrorLabel.GetComponent<UILocalize> ().Localize ();
		} else {
			StartCoroutine (Ready());
		}
	}
}
