using UnityEngine;
using System;

//the profile menu: change the agent, its name or library, see the profile, delete the data or log out
[Serializable]
public class DataMenu
{
	public void OnGUI()
	{
		Graphics.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), GuiStyleContainer.iGCM.pixelBorder, 7, 7, 7, 7);
		GuiStyleContainer.DrawGradedBox(1, 1, 97, 10.5f, false);
		GuiStyleContainer.DrawBackButton();
		GuiStyleContainer.DrawTitle("Data-Menu-Title");

		//the reselections come back to this menu by themselves, so they are not put on the back stack
		DrawMenuButton(0, ButtonColor.blue, "Data-Menu-Agent", GameManager.iGM.ToAvatarReselectProfile);
		DrawMenuButton(1, ButtonColor.blue, "Data-Menu-Name", () => {
			GameManager.iGM.avatarCreationMenu.Reselect = true;
			GameManager.iGM.CurrentMenuOnGUI = new GameManager.MenuOnGUI(GameManager.iGM.avatarCreationMenu.OnGUI);
		});
		DrawMenuButton(2, ButtonColor.blue, "Data-Menu-Library", () => {
			GameManager.iGM.selectLibraryMenu.reselectLibrary = true;
			GameManager.iGM.CurrentMenuOnGUI = new GameManager.MenuOnGUI(GameManager.iGM.selectLibraryMenu.OnGUI);
		});
		DrawMenuButton(3, ButtonColor.green, "Data-Menu-Profile", GameManager.iGM.ToAvatarProfile);
		DrawMenuButton(4, ButtonColor.grey, "Data-Menu-Delete", DeleteData);
		DrawMenuButton(5, ButtonColor.grey, "Data-Menu-Logout", LogOut);
	}

	private void DrawMenuButton(int row, ButtonColor buttonColor, string text, Action action)
	{
		float yPosPct = 13f + row * 14f;
		GuiStyleContainer.DrawButton(1f, yPosPct, 97f, 12f, buttonColor, action);
		GuiStyleContainer.DrawTextString(1f, yPosPct, 97f, 12f, FontManager.iFM.BigFont_Centered_White, text);
	}

	//asks before the player's progress is deleted
	private void DeleteData()
	{
		string[] buttons = {Localization.Text("delete-popup-ok"), Localization.Text("delete-popup-cancel")};
		PopUpBuilder.pB.Open(Localization.Text("delete-popup-headline"), Localization.Text("delete-popup-text"), buttons, () => {
			GameManager.iGM.player.DeleteData();
			GameManager.iGM.StartCoroutine(DjangoHandler.SavePlayerProgress());
		});
	}

	//the next agent to log in starts with no reselection under way
	private void LogOut()
	{
		GameManager.iGM.selectAvartarMenu.IsReSeleting = false;
		GameManager.iGM.avatarCreationMenu.Reselect = false;
		GameManager.iGM.selectLibraryMenu.reselectLibrary = false;
		GameManager.iGM.LogOutInsideGame();
	}
}
