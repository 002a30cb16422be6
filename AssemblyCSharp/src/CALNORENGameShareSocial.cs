/*
 * Sends text with the shared static image to the iOS helper on iPhone, and otherwise to the
 * Android helper.
 */
using UnityEngine;

public class CALNORENGameShareSocial: MonoBehaviour {
	
	public static Texture2D image;
	
	public static void ShareAllApp(string text){
		
		if (Application.platform == RuntimePlatform.IPhonePlayer)
			CALNORENGameShareSocialIOS.ShareAllAppTextWithImage(text,image);
		else
			CALNORENGameShareSocialAndroid.ShareAllAppTextWithImage(text,image);
		
	}

	
}
