/*
 * A pop-up that reports a defeated enemy. It shows a headline, a localized line with the
 * experience gained and an Ok button. It draws over PopUpBuilder.pB's background textures and two
 * GuiStyleContainer backdrops. Pressing Ok runs the stored action, if any, and then closes the
 * pop-up through PopUpBuilder.
 */
using UnityEngine;
using System;

[Serializable]
public class EnemyDefeatedPopUp : PopUp {

	private int score;
	private int exp;
	
	/// <summary>
	/// action may be null; the button handler checks for null before calling it.
	/// </summary>
	public EnemyDefeatedPopUp(string headline, int score, int exp, Action action){
		this.headline = headline;
		this.score = score;
		this.exp = exp;
		CurrentAction = action;
	}
	
	public override void OnGUI(){
		Graphics.DrawTexture (new Rect (Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.8f, Screen.height * 0.8f), PopUpBuilder.pB.PopupBackgroundTexture, 16, 16, 16, 16);
		// The dark box is drawn over the background in the same rect, giving a layered panel.
		Graphics.DrawTexture (new Rect (Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.8f, Screen.height * 0.8f), PopUpBuilder.pB.DarkBox, 16, 16, 16, 16);
		DrawBackDrop ();
		GUI.Label (new Rect (Screen.width * 0.2f, Screen.height * 0.07f, Screen.width * 0.6f, Screen.height * 0.1f), headline, FontManager.iFM.BigFont_Centered_White);
		GUI.Label (new Rect (Screen.width * 0.25f, Screen.height * 0.6f, Screen.width * 0.6f, Screen.height * 0.1f), Localization.Text("Battle-DefeatedEnemy-Text"), FontManager.iFM.BigFont_Left_White);
		// This label shares its row with the text label at 0.25. The text is left-aligned and the
		// right-aligned "+exp" ends at 0.8 of the width, so both read as one line.
		GUI.Label (new Rect (Screen.width * 0.2f, Screen.height * 0.6f, Screen.width * 0.6f, Screen.height * 0.1f), "+" + exp.ToString(), FontManager.iFM.BigFont_Right_White);
		// The icon is sized from screen height on both sides, so it stays square on any aspect
		// ratio.
		GUI.DrawTexture (new Rect (Screen.width * 0.18f, Screen.height * 0.625f, Screen.height * 0.05f, Screen.height * 0.05f), GuiStyleContainer.iGCM.ExpIcon);
	
		// The button is drawn before the "Ok" label, so the label text sits on top of the button
		// texture.
		DrawSingleButton ();
		
		GUI.Label (new Rect (Screen.width * 0.35f, Screen.height * 0.7f, Screen.width * 0.3f, Screen.height * 0.1f), "Ok", FontManager.iFM.BigFont_Centered_White);
	}
	
	private void DrawSingleButton(){
		Graphics.DrawTexture(new Rect(Screen.width * 0.2f,Screen.height * 0.7f, Screen.width * 0.6f, Screen.height * 0.1f), PopUpBuilder.pB.PopupOkTexture, 16, 16, 16, 16);
		// The action runs before Close, so it executes while this pop-up is still the open one.
		if(GUI.Button(new Rect(Screen.width * 0.2f,Screen.height * 0.7f, Screen.width * 0.6f, Screen.height * 0.1f), string.Empty, GUIStyle.none)){
			if(CurrentAction != null){
				CurrentAction();
			}
			PopUpBuilder.pB.Close();
		}
	}
	
	private void DrawBackDrop(){
		// The backdrop square is sized from screen width, and the defeat image spans the full
		// width at 0.78 of width tall.
		Graphics.DrawTexture (new Rect (Screen.width * 0.175f, Screen.height * 0.17f, Screen.width * 0.65f, Screen.width * 0.65f), GuiStyleContainer.iGCM.BackDropDark);
		Graphics.DrawTexture (new Rect (0, Screen.height * 0.15f, Screen.width, Screen.width * 0.78f), GuiStyleContainer.iGCM.EnemyDefeated);
	}
}
