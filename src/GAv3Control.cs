/*
 * Sends analytics through a GoogleAnalyticsV3 component found on an object named GAv3; when it is
 * absent every call becomes a no-op. Start looks it up and then opens the session, so calls made
 * before Start find no component and do nothing.
 */
using UnityEngine;

public class GAv3Control : MonoBehaviour
{
    private static GAv3Control _instance;

    private GoogleAnalyticsV3 ga;

    public static GAv3Control instance
    {
        get { return _instance; }
        set { _instance = value; }
    }

	private void Awake ()
	{
        _instance = this;
	}

    private void Start()
    {
        if (GameObject.Find("GAv3") != null)
        {
            ga = GameObject.Find("GAv3").GetComponent<GoogleAnalyticsV3>();
        }
        else
        {
            print("GAv3 is null");
        }
        StartSession();
	}

    public void ThrowData(string eventAction)
    {
        if (ga == null)
        {
            return;
        }

        string userID;

        if (PlayerPrefs.HasKey("id"))
        {
            userID = PlayerPrefs.GetString("id");
        }
        else
        {
            // Without a saved id, each call makes a fresh random one, so events from one player
            // are not grouped under a single id.
            userID = "temp_" + Random.Range(0, 1000000000);
        }

        ga.LogEvent(userID, eventAction, System.DateTime.Now.ToString(), 0);
        ga.LogScreen("Madness");
    }

    public void StartSession()
    {
        if (ga != null)
        {
            ga.StartSession();
        }
    }

    public void StopSession()
    {
        if (ga != null)
        {
            ga.StopSession();
            ga.Dispose();
        }
    }
}
