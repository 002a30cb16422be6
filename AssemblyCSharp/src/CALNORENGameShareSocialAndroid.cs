/*
 * Bridges sharing and app-presence checks to a Java helper class through Unity's Android interop
 * wrappers. Each method fetches the current activity from UnityPlayer and passes it first to a
 * static Java method. The image variants encode the texture to PNG and then Base64, so it crosses
 * to Java as a string. The methods share no state and need no call order.
 */
using UnityEngine;
using System;

public class CALNORENGameShareSocialAndroid : MonoBehaviour {
	
	public static void ShareLine ( string  text ) {
	}
	
	public static void ShareAllAppTextWithImage(string text,Texture2D imageShare){
		// A null texture fails here, before any Java call is made.
		byte[] bytes = imageShare.EncodeToPNG();
		string base64 = Convert.ToBase64String (bytes);

		var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		var activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		
		var shareSocial = new AndroidJavaClass("vn.syrorio.hssgame.ShareSocial");
		// This differs from ShareAppTextWithImage only in passing an empty string in place of
		// appName.
		shareSocial.CallStatic("shareTextWithImage", activity, "", text, base64);
	}

	public static void ShareAllAppText(string text){
		var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		var activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		
		var shareSocial = new AndroidJavaClass("vn.syrorio.hssgame.ShareSocial");
		shareSocial.CallStatic("shareText", activity, "", text);
	}
	
	public static void ShareAppTextWithImage ( string appName,string text,Texture2D imageShare) {

		byte[] bytes = imageShare.EncodeToPNG();
		string base64 = Convert.ToBase64String(bytes);
		var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		var activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		
		var shareSocial = new AndroidJavaClass("vn.syrorio.hssgame.ShareSocial");
		shareSocial.CallStatic("shareTextWithImage", activity,appName, text, base64);
		
	}
	
	public static void ShareAppText ( string appName, string text ) {
		
		var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		var activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		
		var shareSocial = new AndroidJavaClass("vn.syrorio.hssgame.ShareSocial");
		shareSocial.CallStatic("shareText", activity,appName, text);
		
	}

	public static bool CheckAppInstalled (string appName){
		var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		var activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		
		var shareSocial = new AndroidJavaClass("vn.syrorio.hssgame.ShareSocial");
		// The Java method's result comes back as a bool and is returned unchanged.
		return shareSocial.CallStatic<bool> ("checkAppInstalled", activity, appName);
	}
	
}
