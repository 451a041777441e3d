/*
 * Holds shared flags, lists, identifiers and a font on one component reached through the static
 * `instance` property. The property reuses the cached component, otherwise searches the scene for
 * one, and only if none exists attaches one to the object named "GameManager" or to a new object.
 * `Awake` then makes itself the cached instance and loads the font from Resources.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GlobalValue : MonoBehaviour {

	/// <summary>Object of this class</summary>
		private static GlobalValue _instance;
		
		
		[HideInInspector]public bool isCheckQuiz;
		[HideInInspector]public bool isCheckCredit;
		[HideInInspector]public bool isCheckSceneChange;
		
		
		[HideInInspector]public bool isTestVersion;
		[HideInInspector]public List<string> appList;
		[HideInInspector]public List<string> purchaseList;
		public string project_Identifier = "gravity";
		public string apple_ID = "YOUR_APPLE_APP_ID";
		[HideInInspector]public string local_File_URL = "/mnt/sdcard/Android/data/";
		[HideInInspector]public string local_File_URL2 = "/storage/sdcard0/Android/data/";
		[HideInInspector]public string google_Analytics_Gcm_Project_ID = "YOUR_GCM_PROJECT_ID";
		[HideInInspector]public string google_Analytics_API_Key = "YOUR_GOOGLE_API_KEY";
	
	
		public Font jpFont;

	
	public static GlobalValue instance{
		
		get{
			// Unity's overloaded bool check treats a destroyed component as missing, so a stale
			// reference triggers a fresh search.
			if(!_instance){
				_instance = FindObjectOfType(typeof (GlobalValue)) as GlobalValue
				;
				if(!_instance){
					if (GameObject.Find("GameManager")) {
						_instance = GameObject.Find("GameManager").AddComponent(typeof(GlobalValue)) as GlobalValue;
					}
					else {	
						GameObject obj = new GameObject();
						_instance = obj.AddComponent(typeof(GlobalValue)) as GlobalValue;
						
					}
				}
			}
			return _instance;
		}
	}
	
	void Awake(){
		// This assignment is unconditional, so the most recently awakened component becomes the
		// shared instance.
		_instance = this;

		jpFont = Resources.Load("Fonts/Kokoro") as Font;
		
	}
}
