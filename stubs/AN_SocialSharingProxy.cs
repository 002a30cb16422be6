// Stand-in for the Android-native plug-in's sharing proxy: each share or mail intent prints its
// caption, text, subject, recipients, package pattern and image length; no app is opened.
using System;

public static class AN_SocialSharingProxy
{
	static void Print(string kind, string caption, string message, string subject, string recipients, string filters, string media) =>
		Console.WriteLine($"share: {kind} caption=\"{caption}\" text=\"{message}\" subject=\"{subject}\" recipients=\"{recipients}\" package=\"{filters}\" image="
			+ (media == null ? "none" : Convert.FromBase64String(media).Length + " bytes"));

	public static void StartShareIntent(string caption, string message, string subject, string filters) =>
		Print("intent", caption, message, subject, "", filters, null);
	public static void StartShareIntent(string caption, string message, string subject, string media, string filters) =>
		Print("intent", caption, message, subject, "", filters, media);
	public static void SendMail(string caption, string message, string subject, string recipients) =>
		Print("mail", caption, message, subject, recipients, "", null);
	public static void SendMailWithImage(string caption, string message, string subject, string recipients, string media) =>
		Print("mail", caption, message, subject, recipients, "", media);
}
