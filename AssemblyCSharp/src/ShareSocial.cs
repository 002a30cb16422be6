/*
 * Shares to Facebook, Twitter and LINE, and checks network and app presence. A Facebook share
 * stores its links, initializes FB only if needed, logs in when not logged in, and then posts a
 * feed story. The Twitter and LINE paths, and the app checks, call static methods on a Java helper
 * class through the current Unity activity, so they need Android.
 */
using UnityEngine;

public class ShareSocial : MonoBehaviour {

    private string linkFBPictureShare = "";
    private string linkFBShare = "";
    private string linkFBNameShare = "";
    public Texture2D imageShareTwitter;
  
    /// <summary>
    /// The links go into fields because SetInit and AuthCallBack take no arguments and read them
    /// from there when they later post.
    /// </summary>
    public void ShareFace(string linkPictureShare,string linkShare,string linkNameShare) {
        linkFBPictureShare = linkPictureShare;
        linkFBShare = linkShare;
        linkFBNameShare = linkNameShare;
        if (FB.IsInitialized) 
        {
            SetInit();
        }
        else
        {
            FB.Init(SetInit, OnHideUnity);
        }      
  }

  /// <summary>
  /// While the Facebook UI hides the game, game time is frozen at timeScale 0; it is set back to 1
  /// when the game shows again.
  /// </summary>
  private void OnHideUnity(bool isGameShown)
  {
    if (!isGameShown)
    {
      Time.timeScale = 0;
    }
    else
    {
      Time.timeScale = 1;
    }
  }

  /// <summary>
  /// Runs either at once or as the FB.Init callback, and posts directly if already logged in.
  /// </summary>
  private void SetInit()
  {
    if (FB.IsLoggedIn)
    {
      ShareFriendFB();
    }
    else
    {      
      FBLogin();
    }
  }

  void FBLogin() {
    FB.Login("email", AuthCallBack);
  }

  void AuthCallBack(FBResult result)
  {
    // On a login error nothing is posted and nothing is reported.
    if (result.Error != null)
    {
    }
    else {
      
      ShareFriendFB();
    }
  }

  void ShareFriendFB() {
    // Only the link, link name and picture are filled in; every other Feed argument is an empty
    // string.
    FB.Feed(string.Empty, linkFBShare, linkFBNameShare, string.Empty, string.Empty, linkFBPictureShare, 
            string.Empty, string.Empty, string.Empty, string.Empty);
  }

  /// <summary>
  /// Looks up the Twitter package name through CheckAppInstalled.
  /// </summary>
  public bool CheckTwitterInstalled()
  {
    if (CheckAppInstalled("com.twitter.android"))
    {
      return true;
    }

    return false;
  }

  public void ShareTwitter(string textShare)
  {
		// Opens an Android share intent carrying the text and the imageShareTwitter texture.
		AndroidSocialGate.StartShareIntent("Share Twitter", textShare, imageShareTwitter, "twi" );
  }

  public bool CheckLineInstalled() 
  {
    if (CheckAppInstalled("jp.naver.line.android"))
    {
      return true;
    }

    return false;
  }

  public void ShareLine(string textShare)
  {
    ShareSocialNative("jp.naver.line.android", textShare);
  }

  /// <summary>
  /// Counts as online only if opening a read stream to the URL succeeds; any exception returns
  /// false.
  /// </summary>
  public bool CheckConnectInternet()
	{
				try
				{
								using (var client = new System.Net.WebClient())
            using (client.OpenRead("http://www.google.com"))
												return true;
				}
				catch
				{
								return false;
				}
  }

  /// <summary>
  /// Waits up to 5000 ms and returns true only for HTTP 200; any exception, including a timeout,
  /// returns false.
  /// </summary>
  bool CheckConnection(string URL)
  {
    try
    {
      System.Net.HttpWebRequest myRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(URL);
      myRequest.Timeout = 5000;
      myRequest.Credentials = System.Net.CredentialCache.DefaultNetworkCredentials; 

      System.Net.HttpWebResponse myResponse = (System.Net.HttpWebResponse)myRequest.GetResponse();
      if (myResponse.StatusCode == System.Net.HttpStatusCode.OK)
      {
        return true;
      }
      else
      {
        return false;
      }
    }
    catch
    {
      return false;
    }
  }

  /// <summary>
  /// Gets the current Unity activity and passes it with the package name to the helper's static
  /// checkAppInstalled.
  /// </summary>
  bool CheckAppInstalled(string appName)
  {
    AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
    AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");

    AndroidJavaClass cls_ActivityMain = new AndroidJavaClass ("com.duydc.shareintent.ShareIntentActivity");
    return cls_ActivityMain.CallStatic<bool>("checkAppInstalled", appName, obj_Activity);
  }
   
  /// <summary>
  /// Asks the helper to share plain text to the app with the given package name.
  /// </summary>
  void ShareSocialNative(string appName, string textShare) {    
    AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
    AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");

    AndroidJavaClass cls_ActivityMain = new AndroidJavaClass ("com.duydc.shareintent.ShareIntentActivity");
    cls_ActivityMain.CallStatic ("shareText", appName, textShare, obj_Activity);
  }

  /// <summary>
  /// Calls the helper's shareTwiterImage with the activity and the text.
  /// </summary>
  void ShareTwitterImage(string textShare)
  {
    AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
    AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");

    AndroidJavaClass cls_ActivityMain = new AndroidJavaClass ("com.duydc.shareintent.ShareIntentActivity");
    cls_ActivityMain.CallStatic ("shareTwiterImage", obj_Activity, textShare);
  }
}
