/*
 * Draws a full-screen expired-build notice with an Ok button that quits the application.
 */
using UnityEngine;
using System;

[Serializable]
public class ExpiredTrialMenu {

	public Texture BackgroundTexture;
	
	public ExpiredTrialMenu(){
	
	}
	
	public void OnGUI(){
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), BackgroundTexture, ScaleMode.StretchToFill);
		GUILayout.BeginArea (new Rect (Screen.width * 0.1f, Screen.height * 0.43f, Screen.width * 0.8f, Screen.height * 0.2f));
		GUILayout.BeginVertical ();
		GUILayout.Label("This beta version has expired", FontManager.iFM.SmallFont_Centered_Black);
		
		GUILayout.FlexibleSpace ();
		// The && short-circuits, so while a pop-up is open the Ok button is not laid out at all
		// and cannot quit the game.
		if (PopUpBuilder.pB.noPopUp && GUILayout.Button ("Ok")) {
			Application.Quit ();
		}
		GUILayout.FlexibleSpace ();
		
		GUILayout.EndVertical ();
		GUILayout.EndArea ();
	}
}
