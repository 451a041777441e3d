/*
 * Internal token access: sets a rationale and reads an access token or email synchronously. It
 * also gets an ID token for a server client id, or the email, through callbacks; the callback form
 * of the email call also passes a status code.
 */
using System;
using GooglePlayGames.OurUtils;
using UnityEngine;
using GooglePlayGames.Native.PInvoke;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.Video;

namespace GooglePlayGames
{
	internal interface TokenClient
	{
		void SetRationale(string rationale);
		string GetAccessToken();
		void GetIdToken(string serverClientId, Action<string> idTokenCallback);
		string GetEmail();
		void GetEmail(Action<CommonStatusCodes, string> callback);
	}
}
