using UnityEngine;

public class NativeManager : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Persists across scene loads so CallReceive can be sent to it by name.
		DontDestroyOnLoad(gameObject);
		// 번들인덴티파이어로 언어 설정하기.
		if(Application.bundleIdentifier == "com.valravel.paranoia") 
		{
			PlayerPrefs.SetString("Language", "Japanese");
		}
		else 
		{
			PlayerPrefs.SetString("Language", "한국어");
		}
	}
	
	/// <summary>
	/// Input is "email_server", cut at its last underscore (the email may hold one); without an
	/// underscore the Substring throws. Builds the id "android_email_number".
	/// </summary>
	public void CallReceive(string str)
	{ 
		string os_id = string.Empty; 

		os_id = "android"; 
		
		string[] data = str.Split('_');
		string email_id = str.Substring(0, str.LastIndexOf('_'));
		string server = data[data.Length - 1];
		// Upper bound is exclusive, so the number is 0 to 999999999 and the padding gives ten
		// digits, e.g. 42 becomes "0000000042".
		int number = Random.Range(0,1000000000);
		
		// 언어 설정하기.
		if(server == "ko") 
		{ 
			PlayerPrefs.SetString("Language", "한국어");
		} 
		else if(server == "ja") 
		{
			PlayerPrefs.SetString("Language", "Japanese");

		} 
		else 
		{
			PlayerPrefs.SetString("Language", "English");
		}
		
		string m_number="";
		
		if (number < 10) { 
			m_number = "000000000"+number; 
		} 
		else if (number < 100) 
		{ 
			m_number = "00000000"+number; 
		} 
		else if (number < 1000) 
		{ 
			m_number = "0000000"+number; 
		} 
		else if (number < 10000) 
		{ 
			m_number = "000000"+number; 
		} 
		else if (number < 100000) 
		{ 
			m_number = "00000"+number; 
		} 
		else if (number < 1000000)  
		{ 
			m_number = "0000"+number; 
		} 
		else if (number < 10000000)  
		{ 
			m_number = "000"+number; 
		} 
		else if (number < 100000000) 
		{ 
			m_number = "00"+number; 
		} 
		else if (number < 1000000000) 
		{ 
			m_number = "0"+number;
		} 
		else 
		{ 
			m_number = "000000000";
		}
		
		string idStr = os_id+"_"+email_id+"_"+m_number;
		PlayerPrefs.SetString("id", idStr);
	}
}
