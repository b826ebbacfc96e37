/*
 * Draws the achievement list screen: a border, a title box, a back button and a title, then a
 * scroll view with one row per achievement ID the player holds. Each row shows an icon, a title
 * and a description, and every second row gets a faint stripe.
 */
using UnityEngine;
using System;

[Serializable]
public class AchievementMenu {

	public AchievementHandler ach;
	public Texture trophy;

	private Vector2 scrollPos = Vector2.zero;
	public AchievementMenu()
	{

	}
	
	//The ongui method for the achievement menu
	public void OnGUI() {
		
		//Cool border texture
		Graphics.DrawTexture(new Rect(0,0,Screen.width,Screen.height), GuiStyleContainer.iGCM.pixelBorder, 7, 7, 7, 7);
		
		
		//Title box
		GuiStyleContainer.DrawGradedBox(1, 1, 97, 10.5f, false);

		GuiStyleContainer.DrawBackButton();
		GuiStyleContainer.DrawTitle("Achievement-List-Title");
		DrawTrophies();
	}

	
	private void DrawTrophies()
	{
		GUI.skin = GuiStyleContainer.iGCM.skin;
		
		//Main scrollview declaration
		scrollPos = GUI.BeginScrollView(new Rect(Screen.width * 0.01f, Screen.height * 0.13f, Screen.width * 0.97f, 
		                                         Screen.height * 0.85f), scrollPos, 
		                                new Rect(Screen.width * 0 , Screen.width * 0, 
		         Screen.width * 0.93f, Screen.height * Mathf.Clamp((GameManager.iGM.player.achievementIDs.Count )* 0.15f, 1f, 150f)), false, true);
		
		// Rows are spaced 13% of the screen height apart. The scroll content height above is count
		// × 15% of the screen height, clamped to between 1 and 150 screen heights. For example, 3
		// achievements give 0.45, which clamps to 1 screen, and 10 give 1.5 screens.
		for(int i = 0; i < GameManager.iGM.player.achievementIDs.Count; i++)
		{
			Achievement a = AchievementHandler.iAH.getAchievement(GameManager.iGM.player.achievementIDs[i]);

			// Achievements without their own icon fall back to the shared trophy texture.
			Texture tro = (a.icon == null) ? trophy : a.icon; 
			GUI.DrawTexture(new Rect(Screen.width * 0.03f, Screen.height * 0.13f*i+Screen.height * 0.01f, Screen.height * 0.09f, Screen.height * 0.09f), tro);
			
			GUI.Label(new Rect(Screen.width * 0.25f, Screen.height * 0.13f*i-Screen.height * 0.01f, Screen.width * 0.6f, Screen.height * 0.09f), 
			          a.title, FontManager.iFM.BigFont_Left_White);
			GUI.Label(new Rect(Screen.width * 0.25f, Screen.height * 0.13f * i + Screen.height * 0.04f, Screen.width * 0.6f, Screen.height * 0.09f), 
			          a.description, FontManager.iFM.BigFont_Left_White);

			
			// Odd rows get a white stripe at 25% alpha across the full row. GUI.color is saved and
			// restored so that drawing after the stripe is not tinted.
			if (i % 2 == 1)
			{
				Color oldColor = GUI.color;
				GUI.color = new Color(1,1,1,.25f);
				GUI.DrawTexture(new Rect(Screen.width* 1.5f/100,Screen.height*(i*13)/100,Screen.width*95/100,Screen.height*13/100),
				                GuiStyleContainer.iGCM.white);
				GUI.color = oldColor;
			}
			
		}	
		
		//Ends the scrollview
		GUI.EndScrollView();
	}
}
