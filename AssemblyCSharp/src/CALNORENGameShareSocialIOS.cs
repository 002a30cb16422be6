/*
 * Forwards share and app-installed checks from Unity scripts to native iOS functions. The two
 * image methods encode the texture as PNG and then as a Base64 string, so the native side receives
 * the image as text next to the message.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;

public class CALNORENGameShareSocialIOS : MonoBehaviour {

	/// <summary>
	/// "__Internal" binds these externs to functions statically linked into the iOS player build.
	/// </summary>
	[DllImport ("__Internal")]
	static extern void calnoren_unity_ios_share_line(string text);

	[DllImport ("__Internal")]
	static extern void calnoren_unity_ios_share_twitter(string text, string encodedImage);

	[DllImport ("__Internal")]
	static extern void calnoren_unity_ios_share_all_app(string text, string encodedImage);

	[DllImport ("__Internal")]
	static extern bool calnoren_unity_ios_check_app_installed(string appName);

	public static void ShareLine(string text)
	{
		calnoren_unity_ios_share_line (text);
	}

	public static void ShareTwitter(string text, Texture2D imageShare)
	{
		// EncodeToPNG needs a readable texture and throws if Read/Write access is disabled.
		byte[] byteImage = imageShare.EncodeToPNG ();
		string encodedImage = Convert.ToBase64String (byteImage);
		calnoren_unity_ios_share_twitter (text, encodedImage);
	}

	public static void ShareAllAppTextWithImage(string text, Texture2D imageShare)
	{
		byte[] byteImage = imageShare.EncodeToPNG ();
		string encodedImage = Convert.ToBase64String (byteImage);
		calnoren_unity_ios_share_all_app (text, encodedImage);
	}

	public static bool CheckAppInstalled(string appName)
	{
		return calnoren_unity_ios_check_app_installed (appName);
	}
}
