using System;
using UnityEngine;

/// <summary>
/// Class that wraps Android social sharing plugin
/// </summary>
public class AndroidSocialGate {
	/// <summary>
	/// Starts common share intent,
	/// Intent id used to share Strings/GameObject in most Android apps and services
	/// </summary>
	/// <param name="caption">The caption of the share intent window.
	/// @note When you sharing to Mail Application this will become Email "Subject"
	/// </param>
	/// <param name="message">Text body that you want to share.
	/// @message Not mandatory, you can set it to null or empty string
	/// </param>
	/// <param name="packageNamePattern">Name pattern for receiving application. Can be null or empty </param>
	public static void StartShareIntent(string caption, string message, string packageNamePattern = "") {
		StartShareIntentWithSubject(caption, message, string.Empty, packageNamePattern);
	}

	/// <summary>
	/// Starts common share intent with file
	/// </summary>
	/// <param name="caption">The caption of the share intent window.
	/// @note When you sharing to Mail Application this will become Email "Subject"
	/// </param>
	/// <param name="message">Text body that you want to share.
	/// @message Not mandatory, you can set it to null or empty string
	/// </param>
	/// <param name="texture">Texture you want to share as file</param>
	/// <param name="packageNamePattern">Name pattern for receiving application. Can be null or empty </param>
	public static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern = "") {
		StartShareIntentWithSubject(caption, message, string.Empty, texture, packageNamePattern);
	}

	/// <summary>
	/// Starts common share intent mentioning subject,
	/// Intent id used to share Strings/GameObject in most Android apps and services
	/// 
	/// This method is very similar to startShareIntent method, the only difference is that you
	/// can set action 'subject' that is used in Mail application to set Email subject.
	/// </summary>
	/// <param name="caption">The caption of the share intent window.
	/// @note When you sharing to Mail Application this will become Email "Subject"
	/// </param>
	/// <param name="message">Text body that you want to share.
	/// @message Not mandatory, you can set it to null or empty string
	/// </param>
	/// <param name="subject">Email Action Subject </param>
	/// <param name="packageNamePattern">Name pattern for receiving application. Can be null or empty </param>
	public static void StartShareIntentWithSubject(string caption, string message, string subject, string packageNamePattern = "") {
		AN_SocialSharingProxy.StartShareIntent(caption, message, subject, packageNamePattern);
	}

	public static void StartShareIntentWithSubject(string caption, string message, string subject, Texture2D texture, string packageNamePattern = "") {
		byte[] bytes = texture.EncodeToPNG();
		// Convert texture to Base64 string
		string imageData = System.Convert.ToBase64String(bytes);
		AN_SocialSharingProxy.StartShareIntent(caption, message, subject, imageData, packageNamePattern);
	}

	public static void SendMail(string caption, string message, string subject, string recipients, Texture2D texture = null) {
		if (texture != null) {
			byte[] bytes = texture.EncodeToPNG();
			string imageData = System.Convert.ToBase64String(bytes);
			AN_SocialSharingProxy.SendMailWithImage(caption, message, subject, recipients, imageData);
			return;
		}
		AN_SocialSharingProxy.SendMail(caption, message, subject, recipients);
	}
}
