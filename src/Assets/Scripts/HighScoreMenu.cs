/*
 * Draws the league high-score screen. One bool picks between the national list and the local list
 * held by GameManager.iGM. It also picks the box colour, the player's own rank line and the label
 * on the league-switch button. Each OnGUI pass draws the frame and title, the top ten entries
 * through DrawList, the player row, and the switch and achievement buttons.
 */
using UnityEngine;
using System;

[Serializable]
public class HighScoreMenu {

	public Texture PixelBorder;
	public Texture playerIcon;
	
	/// <summary>
	/// Starts false, so the local list shows first. Only the switch-button callbacks change it.
	/// </summary>
	private bool nationalLeague;
	
	private int leagueRanking = 4;

	public HighScoreMenu(){
	}
	
	
	public void OnGUI(){
		Texture TempBox;
		// Green boxes mark the national view and blue boxes the local view, matching the switch
		// button's colour below.
		if (nationalLeague) {
			TempBox = GuiStyleContainer.iGCM.GreenGradedBox;
		} else {
			TempBox = GuiStyleContainer.iGCM.BlueGradedBox;
		}
		// The four 7s are pixel borders that Graphics.DrawTexture keeps unstretched while it
		// stretches the middle of PixelBorder over the whole screen.
		Graphics.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), PixelBorder, 7, 7, 7, 7);
		GuiStyleContainer.DrawTitle ("Liga-Title");
		Graphics.DrawTexture (new Rect (Screen.width * 0.01f, Screen.height * 0.01f, Screen.width*0.97f, Screen.height * 0.1f), GuiStyleContainer.iGCM.GradedBox, 16, 16, 16, 16);
		GuiStyleContainer.DrawBackButton ();
		DrawList ();
		Graphics.DrawTexture (new Rect (Screen.width * 0.01f, Screen.height * 0.115f, Screen.width*0.97f, Screen.height * 0.565f), TempBox, 16, 16, 16, 16);
		Graphics.DrawTexture (new Rect (Screen.width * 0.01f, Screen.height * 0.685f, Screen.width*0.97f, Screen.height * 0.1f), TempBox, 16, 16, 16, 16);
		// The player row repeats the list layout, but its rank comes from GameManager's stored
		// ranking, not from a position in the shown list.
		GuiStyleContainer.DrawIcon (9f, 69.5f, 7.5f, 7.5f, playerIcon);
		if (nationalLeague) {
			GUI.Label (new Rect (0.01f * Screen.width, 0.685f * Screen.height, 0.97f * Screen.width, 0.1f * Screen.height), GameManager.iGM.PlayerRankingNational + ". " + GameManager.iGM.player.Name, FontManager.iFM.BigFont_Centered_White);
		} else {
			GUI.Label (new Rect (0.01f * Screen.width, 0.685f * Screen.height, 0.97f * Screen.width, 0.1f * Screen.height), GameManager.iGM.PlayerRankingLocal + ". " + GameManager.iGM.player.Name, FontManager.iFM.BigFont_Centered_White);
		}
		// DrawButton's rect (1,79,97,10) matches the label rect of 0.01, 0.79, 0.97 and 0.1 of the
		// screen, so the label text lands on the button. The callback flips the view to the other
		// league, and the label is keyed to that target league.
		if (nationalLeague) {
			GuiStyleContainer.DrawButton(1,79,97,10, ButtonColor.green, ()=>{nationalLeague = false;},false);
			GUI.Label (new Rect (0.01f * Screen.width, 0.79f * Screen.height, 0.97f * Screen.width, 0.1f * Screen.height), Localization.Text("Library-league-Button"), FontManager.iFM.BigFont_Centered_White);
		} else {
			GuiStyleContainer.DrawButton(1,79,97,10, ButtonColor.blue, ()=>{nationalLeague = true;},false);
			GUI.Label (new Rect (0.01f * Screen.width, 0.79f * Screen.height, 0.97f * Screen.width, 0.1f * Screen.height), Localization.Text("National-Library-league-Button"), FontManager.iFM.BigFont_Centered_White);
		}
		GuiStyleContainer.DrawButton(1,89.5f,97,10, ButtonColor.green, GameManager.iGM.ToAchievementMenu, false);
		GUI.Label (new Rect (0.01f * Screen.width, 0.895f * Screen.height, 0.97f * Screen.width, 0.1f * Screen.height), Localization.Text("highscore-achievement-button"), FontManager.iFM.BigFont_Centered_White);
	}
	
	
	//Method that draws the HighScore list
	private void DrawList(){
		// f is one row's height as a fraction of screen height. Row i starts at 0.15 + 0.045·i, so
		// rows 0, 1 and 2 start at 0.15, 0.195 and 0.24. The tenth row ends at 0.6, inside the box
		// that spans 0.115 to 0.68.
		float f = 0.045f;
		// The row count is capped at 10; an empty list gives 0 and draws no rows. A list of 25
		// entries still shows only its first 10, in list order.
		int number;
		if (nationalLeague) {
			number = Mathf.Clamp (GameManager.iGM.NationalHighScore.Count, 0, 10);
		} else {
			number = Mathf.Clamp (GameManager.iGM.LocalHighScore.Count, 0, 10);
		}
		// The shown rank is i+1, the entry's position in the list, not a stored rank. The name
		// label (0.09 to 0.84) and the right-aligned score label (0.6 to 0.91) overlap, so long
		// names run under the score.
		for (int i = 0; i < number; i++) {
			if (nationalLeague) {
				GUI.Label (new Rect (0.09f * Screen.width, (0.15f + f * i) * Screen.height, 0.75f * Screen.width, f * Screen.height), (i+1).ToString() + ". " + GameManager.iGM.NationalHighScore[i].Name, FontManager.iFM.BigFont_Left_White);
				GUI.Label (new Rect (0.6f * Screen.width, (0.15f + f * i) * Screen.height, 0.31f * Screen.width, f * Screen.height), GameManager.iGM.NationalHighScore[i].Score.ToString(), FontManager.iFM.BigFont_Right_White);
			} else {
				GUI.Label (new Rect (0.09f * Screen.width, (0.15f + f * i) * Screen.height, 0.75f * Screen.width, f * Screen.height), (i+1).ToString() + ". " + GameManager.iGM.LocalHighScore[i].Name, FontManager.iFM.BigFont_Left_White);
				GUI.Label (new Rect (0.6f * Screen.width, (0.15f + f * i) * Screen.height, 0.31f * Screen.width, f * Screen.height), GameManager.iGM.LocalHighScore[i].Score.ToString(), FontManager.iFM.BigFont_Right_White);
			}
		}
	}
}
