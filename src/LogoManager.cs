/*
 * Plays the opening logo sequence. Start runs LogoProcess, which hides the heart sprite after one
 * second and starts Process to fade the logo in. It then blinks the heart off and on in one-second
 * steps. Six seconds after starting, it asks GlobalMethod to load the next scene if pass is set.
 */
using UnityEngine;
using System.Collections;

public class LogoManager : MonoBehaviour {
	public UISprite heartSprite;
	public UISprite logoSprite;
	float alpha;
	/// <summary>
	/// This amount is added to alpha every frame in Process, so a fade from 0 to 1 takes about 200
	/// frames.
	/// </summary>
	float ratio = 0.005f;

	string path = "http://www.weldalio.com/version.json";
	bool pass = true; 
	void Start () {
		StartCoroutine (LogoProcess());
	}

	IEnumerator Connect()
	{
		WWW www = new WWW (path);
		yield return www;
		
		if (www.error != null) {
			print ("www : " + www.error);
		}else
		{
			print ("connect");
		}
	}

	IEnumerator InternetCheck()
	{
		yield return new WaitForEndOfFrame();
		// The platform's reachability is checked after the frame ends. Only when some network is
		// reported does it go on to request path through Connect, and that result is only printed.
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			pass = true;
			print ("internet not ok");
		} else {
			StartCoroutine(Connect());
			print ("interent ok");

		}
	}

	IEnumerator LogoProcess()
	{
		alpha = 0;
		yield return new WaitForSeconds (1f);
		heartSprite.gameObject.SetActive (false);
		StartCoroutine (Process ());
		yield return new WaitForSeconds (1f);
		heartSprite.gameObject.SetActive (true);
		yield return new WaitForSeconds (1f);
		heartSprite.gameObject.SetActive (false);
		yield return new WaitForSeconds (1f);
		heartSprite.gameObject.SetActive (true);
		yield return new WaitForSeconds (2f);
		if (pass)
			GlobalMethod.instance.MoveNextScene ();
	}
	
	IEnumerator Process()
	{
		yield return 0;
		// The loop steps once per frame until alpha reaches 1, so the length of the fade depends
		// on the frame rate rather than on elapsed time.
		while(alpha < 1)
		{
			yield return new WaitForEndOfFrame();
			alpha += ratio; 
			logoSprite.alpha = alpha;
		}
	}
}
