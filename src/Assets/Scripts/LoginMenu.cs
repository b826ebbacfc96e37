/*
 * Draws the login screen. The text and password fields write straight into the public fields
 * loginName and loginPassword on each GUI pass. A green button calls GameManager.iGM.LoginPlayer,
 * and a small Credits link calls ToCredits. The fields are shown only while no pop-up is open. The
 * custom skin is set at the start of the pass and cleared at its end.
 */
using UnityEngine;
using System;

[Serializable]
public class LoginMenu {


	public string loginName;
	public string loginPassword;
	
	public Texture UniLoginTexture;
	public Texture BackgroundTexture;
	public Texture SafeBackground;
	public Texture SafeTexture;
	public Texture LoginButtonTexture;
	public Texture TopSecretStamp;
	
	public LoginMenu(){
		
	}
	
	public void OnGUI(){
		// The skin applies to every GUI call in this pass until it is reset at the end of OnGUI.
		GUI.skin = GuiStyleContainer.iGCM.skin;
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), BackgroundTexture, ScaleMode.StretchToFill);
		GUILayout.BeginArea (new Rect (0, 0, Screen.width, Screen.height));
		Graphics.DrawTexture (new Rect (Screen.width * 0.03f, Screen.height * 0.025f, Screen.width*0.94f, Screen.height * 0.95f), SafeBackground, 16, 16, 16, 16);
		GUILayout.EndArea ();
		
		
		// The stamp is sized from screen width only, so it keeps a 0.87 width-to-height ratio and
		// sits flush right. On a 1000-wide screen it is 696 by 800 pixels at x = 304.
		GUI.DrawTexture (new Rect (Screen.width - (Screen.width*0.8f*0.87f), 0, Screen.width*0.8f*0.87f, Screen.width*0.8f), TopSecretStamp);
		GUI.DrawTexture (new Rect (Screen.width * 0.2f, Screen.height * 0.4f, Screen.width * 0.6f, Screen.width * 0.6f), SafeTexture, ScaleMode.ScaleToFit);
		GUILayout.BeginArea (new Rect (Screen.width * 0.1f, Screen.height * 0.06f, Screen.width * 0.8f, Screen.height * 0.56f));
		GUILayout.BeginVertical ();
		// While a pop-up is open, the inputs are skipped, so they can't be edited behind it. The
		// button and Credits link below are still drawn.
		if(PopUpBuilder.pB.noPopUp) {
			GUILayout.BeginVertical();
			GUILayout.Label(Localization.Text("login-username"),FontManager.iFM.SmallFont_Left_White);
			GUILayout.Space(Screen.height * 0.02f);
			// TextField returns the edited string each pass, so the assignment is what keeps typed
			// input.
			loginName = GUILayout.TextField(loginName, FontManager.iFM.SmallFont_Centered_Black_WhiteBG, GUILayout.MinHeight(Screen.height * 0.08f));
			GUILayout.EndVertical();
			GUILayout.Space(Screen.height * 0.025f);
			GUILayout.BeginVertical();
			GUILayout.Label(Localization.Text("login-password"),FontManager.iFM.SmallFont_Left_White);
			GUILayout.Space(Screen.height * 0.02f);
			// While the on-screen keyboard is up, the field's content is drawn with zero alpha,
			// hiding even the masked characters.
			if(TouchScreenKeyboard.visible){
				GUI.contentColor = new Color(0f,0f,0f,0f);
			}
			loginPassword = GUILayout.PasswordField(loginPassword, '*',FontManager.iFM.SmallFont_Centered_Black_WhiteBG, GUILayout.MinHeight(Screen.height * 0.08f));
			if(TouchScreenKeyboard.visible){
				// White is GUI.contentColor's default, so resetting it here stops the transparency
				// from reaching later controls.
				GUI.contentColor = Color.white;
			}
			GUILayout.EndVertical();
		}
		GUILayout.Space(Screen.height * 0.025f);
		
		GUILayout.EndVertical ();
		GUILayout.EndArea ();
		
		
		GuiStyleContainer.DrawButton (10f, 84f, 80f, 9f, ButtonColor.green, GameManager.iGM.LoginPlayer,false);
		
		GUI.DrawTexture (new Rect (Screen.width * 0.35f, Screen.height * 0.87f, Screen.width * 0.3f, Screen.width * 0.06f), UniLoginTexture);
		
		GUI.Label (new Rect (Screen.width * 0.7f, Screen.height * 0.97f, Screen.width * 0.3f, Screen.height * 0.1f), "Credits", FontManager.iFM.VerySmallFont_Centered_White);
		// The label only shows the text. This button with an empty string and GUIStyle.none puts a
		// click area over the same rect. The rect starts at 97% of the height and is 10% tall, so
		// only its top 3% is on screen.
		if (GUI.Button (new Rect (Screen.width * 0.7f, Screen.height * 0.97f, Screen.width * 0.3f, Screen.height * 0.1f),string.Empty,GUIStyle.none)) {
			GameManager.iGM.ToCredits();
		}
		// Null restores Unity's default skin, so GUI code drawn after this menu isn't styled by
		// it.
		GUI.skin = null;
	}
}
