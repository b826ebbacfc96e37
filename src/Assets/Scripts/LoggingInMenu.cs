/*
 * Draws a static logging-in screen. A full-screen background sits under a nine-sliced panel inset
 * 3% at the sides and 2.5% top and bottom. Above that come a safe picture and a localized
 * logging-in label. It offers no controls.
 */
using UnityEngine;
using System;

[Serializable]
public class LoggingInMenu {
	
	public Texture BackgroundTexture;
	public Texture SafeBackground;
	public Texture SafeTexture;
	
	public LoggingInMenu(){
		
	}
	
	public void OnGUI(){
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), BackgroundTexture, ScaleMode.StretchToFill);
		GUILayout.BeginArea (new Rect (0, 0, Screen.width, Screen.height));
		Graphics.DrawTexture (new Rect (Screen.width * 0.03f, Screen.height * 0.025f, Screen.width*0.94f, Screen.height * 0.95f), SafeBackground, 16, 16, 16, 16);
		GUILayout.EndArea ();
		
		// ScaleToFit keeps the picture's aspect ratio inside the box spanning the middle half of
		// the width and 12.5% to 47.5% of the height.
		GUI.DrawTexture (new Rect (Screen.width * 0.25f, Screen.height * 0.125f, Screen.width * 0.5f, Screen.height * 0.35f), SafeTexture, ScaleMode.ScaleToFit);
		GUILayout.BeginArea (new Rect (Screen.width * 0.25f, Screen.height * 0.5f, Screen.width * 0.5f, Screen.height * 0.5f));
		GUILayout.BeginVertical ();
		GUILayout.Label (Localization.Text("login-logging-in"), FontManager.iFM.SmallFont_Centered_Black);
		
		GUILayout.EndVertical ();
		GUILayout.EndArea ();
	}
}
