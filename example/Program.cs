// Shares a small blank picture and a text the way a game would, through the share plug-in
// (CALNORENGameShareSocial*) and AndroidSocialGate. The Android stand-ins print each call and
// intent they receive.
using System;
using UnityEngine;

var picture = new Texture2D(8, 8);
var text = "I crossed 120 m of rush-hour traffic!";
Console.WriteLine($"picture: {picture.width}x{picture.height}, PNG of {picture.EncodeToPNG().Length} bytes");

CALNORENGameShareSocial.image = picture;
CALNORENGameShareSocial.ShareAllApp(text);
CALNORENGameShareSocialAndroid.ShareAllAppText(text);
CALNORENGameShareSocialAndroid.ShareAppTextWithImage("com.twitter.android", text, picture);
CALNORENGameShareSocialAndroid.ShareAppText("jp.naver.line.android", text);
Console.WriteLine("installed: " + CALNORENGameShareSocialAndroid.CheckAppInstalled("com.twitter.android"));

AndroidSocialGate.StartShareIntent("Share", text);
AndroidSocialGate.StartShareIntent("Share Twitter", text, picture, "twi");
AndroidSocialGate.SendMail("Mail", text, "My run", "friend@example.com");
AndroidSocialGate.SendMail("Mail", text, "My run", "friend@example.com", picture);
