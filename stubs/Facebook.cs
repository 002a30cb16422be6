// Stand-in for Facebook's SDK: Init and Login succeed at once and call back; Feed prints what it
// would post. Nothing reaches Facebook.
using System;
using System.Collections.Generic;

namespace Facebook
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate(FBResult result);
}

public class FBResult
{
	public string Error { get; }
	public string Text { get; } = "";
}

public static class FB
{
	public static bool IsInitialized { get; private set; }
	public static bool IsLoggedIn { get; private set; }

	public static void Init(Facebook.InitDelegate onInitComplete, Facebook.HideUnityDelegate onHideUnity = null)
	{
		IsInitialized = true;
		onInitComplete?.Invoke();
	}

	public static void Login(string scope, Facebook.FacebookDelegate callback = null)
	{
		IsLoggedIn = true;
		callback?.Invoke(new FBResult());
	}

	/// <summary>
	/// callback is never called in this stub, unlike the SDK, which passes the post's result to it.
	/// </summary>
	public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "",
		string linkDescription = "", string picture = "", string mediaSource = "", string actionName = "",
		string actionLink = "", string reference = "", Dictionary<string, string[]> properties = null,
		Facebook.FacebookDelegate callback = null) =>
		Console.WriteLine($"facebook: feed {link} {linkName} {picture}");
}
