/*
 * Draws the mission screen each frame, with every rectangle given as a fraction of the screen
 * size. It shows a header, a battle panel with the player and enemy avatars over a progress meter,
 * the current mission's name and flavour text, and two full-width buttons. The blue button opens a
 * confirm popup with GameManager.iGM.SelectNewMission as its callback, the green button calls
 * ViewQuestions, and back calls BackToMainMenu. Each button calls GUI.Button before checking
 * noPopUp, so the buttons are still drawn and react visually while a popup is open, but their
 * actions are skipped.
 */
using UnityEngine;

[System.Serializable]
public class SelectMissionMenu {

	
	public Texture PixelBorder;
	public Texture GradedBox;
	public Texture BattleBackground;
	public Texture BackTexture;
	public Texture BattleIcon;
	public Texture DarkBox;
	public Texture GreenBox;
	public Texture BlueBox;
	public Texture ContinueTexture;
	public Texture NextMissionTexture;
	public Texture ProgressBarBG;
	public Texture ProgressBar;
	public Texture MissionTexture;
	
	public Texture PopupBackgroundTexture;
	public Texture PopupOkTexture;
	
	
	public void OnGUI(){
	
		//Outer pixelized border
        Graphics.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),
            PixelBorder, 7, 7, 7, 7);

        //Dark blue background with light blue gradient
        Graphics.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height * 0.01f, Screen.width * 0.97f, Screen.height * 0.1f),
            GradedBox, 16, 16, 16, 16);
		
		//Back button
		if(GUI.Button(new Rect(Screen.width * 0.71f, Screen.height * 0.01f, Screen.width * 0.28f, Screen.height * 0.105f),
			string.Empty, GuiStyleContainer.iGCM.backButton) && PopUpBuilder.pB.noPopUp){
			GameManager.iGM.BackToMainMenu();
		}

			
		//Title
	    GUI.Label(new Rect(Screen.width * 0.01f, Screen.height * 0.01f, Screen.width * 0.97f, Screen.height * 0.1f), Localization.Text("mission-title"), FontManager.iFM.BigFont_Centered_White);
		
		//Battle image
		Graphics.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height * 0.113f, Screen.width * 0.97f, Screen.height * 0.295f),
            BattleBackground, 16, 16, 16, 16);

		
		//Progress bar with battle image and meter
		Graphics.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height * 0.412f, Screen.width * 0.97f, Screen.height * 0.1f),
            GradedBox, 16, 16, 16, 16);
		//Battle icon
		GUI.DrawTexture(new Rect(Screen.width * 0.15f - Screen.height * 0.085f / 2, Screen.height * 0.42f, Screen.height * 0.085f, Screen.height * 0.085f),
                BattleIcon);
		//ProgressBar
		float midScaleWidth = Screen.width * 0.68f;
		
		GUI.DrawTexture(new Rect(Screen.width * 0.235f, Screen.height * 0.44f, midScaleWidth, Screen.height * 0.05f), ProgressBarBG);
		// The fill width is 68% of the screen width times MissionProgress, so 0.5 on a 1000 px
		// screen fills 340 px; the value is not clamped here.
		GUI.DrawTexture(new Rect(Screen.width * 0.235f, Screen.height * 0.44f, midScaleWidth * GameManager.iGM.player.MissionProgress, Screen.height * 0.05f),
                ProgressBar);
		
		//Player and enemy
		
		GUI.DrawTexture(new Rect(-Screen.width * 0.13f, Screen.height * 0.055f, Screen.width * 0.7f, Screen.height * 0.4f), GameManager.iGM.player.AvatarFullbody);	
		// The enemy is drawn after the player, so where the two rectangles overlap (37%–57% of the
		// width) the enemy is on top.
		GUI.DrawTexture(new Rect(Screen.width * 0.37f, Screen.height * 0.055f, Screen.width * 0.7f, Screen.height * 0.4f), GameManager.iGM.enemy.AvatarFullbody);	
		
		//Text of the mission
		Graphics.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height * 0.515f, Screen.width * 0.97f, Screen.height * 0.29f),
            DarkBox, 16, 16, 16, 16);
		
		// A square sized from screen height, centred on 14.5% of the width by subtracting half its
		// side.
		GUI.DrawTexture(new Rect(Screen.width * 0.145f - Screen.height * 0.09f / 2, Screen.height * 0.54f, Screen.height * 0.09f, Screen.height * 0.09f),
                MissionTexture);
		
        GUI.Label(new Rect(Screen.width * 0.26f, Screen.height * 0.535f, Screen.width * 0.7f, Screen.height * 0.1f),
            GameManager.iGM.player.CurrentMission.ShortName.ToUpper(), FontManager.iFM.BigFont_Left_White);
		
		GUI.Label(new Rect(Screen.width * 0.07f, Screen.height * 0.625f, Screen.width * 0.83f, Screen.height * 0.3f), 
		GameManager.iGM.player.CurrentMission.FlavorText, FontManager.iFM.SmallFont_Left_White);
		
		
		
		
		// Select new mission button
		if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.807f, Screen.width * 0.97f, Screen.height * 0.09f),
                string.Empty, GuiStyleContainer.iGCM.BlueButton) && PopUpBuilder.pB.noPopUp)
        {
			
			// The popup gets confirm and cancel labels, with SelectNewMission passed as its
			// callback.
			PopUp popS = new PopUp(Localization.Text("mission-popup-headline"),Localization.Text("mission-popup-text"),
			new string[] {Localization.Text("mission-popup-ok"), Localization.Text("mission-popup-cancel")},
			GameManager.iGM.SelectNewMission);
			
			PopUpBuilder.pB.Open(popS);
        }
			
			
			// Labels and icons are drawn after their buttons so they appear on top of the button
			// styles.
			GUI.Label(new Rect(Screen.width * 0.08f, Screen.height * 0.8f, Screen.width * 0.7f, Screen.height * 0.1f),
		Localization.Text("mission-reselect-button"), FontManager.iFM.BigFont_Centered_White);
			
			// The icon is centred using 0.085 of the height but drawn 0.091 wide.
			GUI.DrawTexture(new Rect(Screen.width * 0.82f - Screen.height * 0.085f / 2, Screen.height * 0.805f, Screen.height * 0.091f, Screen.height * 0.085f),
                NextMissionTexture);

		
		// Continue to questions button
		if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.9f, Screen.width * 0.97f, Screen.height * 0.09f),
                string.Empty, GuiStyleContainer.iGCM.GreenButton) && PopUpBuilder.pB.noPopUp)
        {
			GameManager.iGM.ViewQuestions();
		}
		
			GUI.DrawTexture(new Rect(Screen.width * 0.82f - Screen.height * 0.085f / 2, Screen.height * 0.9f, Screen.height * 0.091f, Screen.height * 0.085f),
                ContinueTexture);
				
			GUI.Label(new Rect(Screen.width * 0.08f, Screen.height * 0.9f, Screen.width * 0.7f, Screen.height * 0.1f),
		Localization.Text("mission-continue-button"), FontManager.iFM.BigFont_Centered_White);
        
	}
}
