using UnityEngine;
using System;

public class CALNORENGameShareSocialAndroid : MonoBehaviour {
	
	public static void ShareLine ( string  text ) {
	}
	
	/// <summary>
	/// The texture must be readable for EncodeToPNG to get its pixels; a null texture throws before
	/// any Java call.
	/// </summary>
	public static void ShareAllAppTextWithImage(string text,Texture2D imageShare){
		byte[] bytes = imageShare.EncodeToPNG();
		// The PNG crosses the JNI bridge as a Base64 string, not a byte array.
		string base64 = Convert.ToBase64String (bytes);

		// These calls need an Android player; the Unity activity is the first argument of every
		// ShareSocial call.
		var intentClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		var intentObject = intentClass.GetStatic<AndroidJavaObject>("currentActivity");
		
		var intent = new AndroidJavaClass("vn.syrorio.hssgame.ShareSocial");
		intent.CallStatic("shareTextWithImage", intentObject, "", text, base64);
	}

	public static void ShareAllAppText(string text){
		var intentClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		var intentObject = intentClass.GetStatic<AndroidJavaObject>("currentActivity");
		
		var intent = new AndroidJavaClass("vn.syrorio.hssgame.ShareSocial");
		intent.CallStatic("shareText", intentObject, "", text);
	}
	
	public static void ShareAppTextWithImage ( string appName,string text,Texture2D imageShare) {

		byte[] bytes = imageShare.EncodeToPNG();
		string base64 = Convert.ToBase64String(bytes);
		var intentClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		var intentObject = intentClass.GetStatic<AndroidJavaObject>("currentActivity");
		
		var intent = new AndroidJavaClass("vn.syrorio.hssgame.ShareSocial");
		intent.CallStatic("shareTextWithImage", intentObject,appName, text, base64);
		
	}
	
	public static void ShareAppText ( string appName, string text ) {
		
		var intentClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		var intentObject = intentClass.GetStatic<AndroidJavaObject>("currentActivity");
		
		var intent = new AndroidJavaClass("vn.syrorio.hssgame.ShareSocial");
		intent.CallStatic("shareText", intentObject,appName, text);
		
	}

	public static bool CheckAppInstalled (string appName){
		var intentClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		var intentObject = intentClass.GetStatic<AndroidJavaObject>("currentActivity");
		
		var intent = new AndroidJavaClass("vn.syrorio.hssgame.ShareSocial");
		// The Java method must return a boolean to match CallStatic<bool>.
		return intent.CallStatic<bool> ("checkAppInstalled", intentObject, appName);
	}
	
}
