/*
 * Draws the agent's profile screen anew on each GUI pass from GameManager.iGM.player, so it always
 * shows the player's current values. It draws a bordered frame, then a title bar with the back
 * button, then the head texture in the upper box, and finally ten text rows in the lower box, each
 * a localized caption followed by a value.
 */
using UnityEngine;
using System;

//the agent's profile: head, name, title, level, experience, score, library and the four attributes
[Serializable]
public class AvatarProfileMenu
{
	public void OnGUI()
	{
		Player player = GameManager.iGM.player;

		Graphics.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), GuiStyleContainer.iGCM.pixelBorder, 7, 7, 7, 7);
		GuiStyleContainer.DrawGradedBox(1, 1, 97, 10.5f, false);
		GuiStyleContainer.DrawBackButton();
		GuiStyleContainer.DrawTitle("Profile-Title");

		GuiStyleContainer.DrawGradedBox(1, 12, 97, 38, false);
		GUI.DrawTexture(new Rect(Screen.width * 0.2f, Screen.height * 0.13f, Screen.width * 0.6f, Screen.height * 0.36f), player.AvatarHead);

		GuiStyleContainer.DrawGradedBox(1, 51, 97, 48, true);
		// A player with no library shows the library caption with nothing after it.
		string[] lines = {
			player.Name,
			player.AgentTitle,
			Localization.Text("main-Profile-ProgressBar") + " " + player.Level,
			Localization.Text("Profile-Experience") + player.Experience,
			Localization.Text("Profile-Score") + player.Score,
			Localization.Text("Profile-Library") + (player.library != null ? player.library.name : string.Empty),
			Localization.Text("Avatar-Strength-Text") + player.Strength,
			Localization.Text("Avatar-Agility-Text") + player.Agility,
			Localization.Text("Avatar-Charisma-Text") + player.Appearance,
			Localization.Text("Avatar-int-Text") + player.Brain
		};
		for (int i = 0; i < lines.Length; i++)
		{
			// Each row is 4.6 high and starts at 52, in the units of the box above. The tenth row
			// (i = 9) starts at 93.4 and ends at 98, inside the box that spans 51 to 99.
			GuiStyleContainer.DrawTextString(5f, 52f + i * 4.6f, 90f, 4.6f, FontManager.iFM.BigFont_Left_White, lines[i], false);
		}
	}
}
