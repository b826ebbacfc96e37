using UnityEngine;

public class AvatarCreationMenu  {

	private TouchScreenKeyboard tsKeyboard;
	
	private float keyboardHeight;
	
	public bool Reselect=false;
	
	public AvatarCreationMenu()
	{

	}
	
	//The ongui method for the avatar creation menu
	public void OnGUI() {
		
		// This must be computed before anything is drawn, because every vertical position this
		// frame is shifted up by it.
		keyboardHeight=getHeightPct();
		
		//Cool border texture
		Graphics.DrawTexture(new Rect(0,0,Screen.width,Screen.height), GuiStyleContainer.iGCM.pixelBorder, 7, 7, 7, 7);

		
		//Title box
		GuiStyleContainer.DrawGradedBox(1, 1-keyboardHeight*100, 97, 10.5f, false);
		
		// The title is hidden while the keyboard is up, since the layout has been pushed upward.
		if(!TouchScreenKeyboard.visible)
			GuiStyleContainer.DrawTitle("Avatar-creation-Title");
		

		DrawPortrait();

		//The big box around the avatar
		GuiStyleContainer.DrawGradedBox(1, 25.5f-keyboardHeight*100, 97, 64, false);

		//the small box above the avatar
		GuiStyleContainer.DrawGradedBox(1, 12-keyboardHeight*100, 97, 13, false);
		
		DrawTextField();	
		
		GuiStyleContainer.NextButton(() => {
			// When reselecting, progress is saved and the data menu is shown. Otherwise the
			// library selection menu is shown and also pushed onto the back stack.
			if(Reselect)
			{
				GameManager.iGM.StartCoroutine(DjangoHandler.SavePlayerProgress()); //save the players progress
				GameManager.iGM.CurrentMenuOnGUI =	new GameManager.MenuOnGUI(GameManager.iGM.dataMenu.OnGUI);
			}
			else
			{
			GameManager.iGM.CurrentMenuOnGUI=new GameManager.MenuOnGUI(GameManager.iGM.selectLibraryMenu.OnGUI);
			GameManager.iGM.BackGUIStack.Push (new GameManager.MenuOnGUI(GameManager.iGM.selectLibraryMenu.OnGUI));
			}
		}, "Avatar-creation-next-button");

	}

	public void DrawPortrait()
	{
		Graphics.DrawTexture(new Rect(Screen.width*0.18f, Screen.height*0.30f-Screen.height*keyboardHeight, 
		                              Screen.width*0.62f, Screen.height*0.52f), GameManager.iGM.player.AvatarHead);
	}

	public void AgentName()
	{				
		Rect YourAgentName = new Rect(Screen.width*1/100, Screen.height * 12.5f/100-Screen.height*keyboardHeight, 
		                              Screen.width*97/100, Screen.height*10/100);

		GUI.Label(YourAgentName, Localization.Text("agent-creation-agent") + GameManager.iGM.player.Name, FontManager.iFM.BigFont_Centered_White);
	}

	//returns the height of the keyboard area as a fraction of the screen height
	private float getHeightPct()
	{
		//if the keyboard is not visible it must be 0
		if(!TouchScreenKeyboard.visible)
			return 0;
		//otherwise it is the keyboard area's share of the screen height
		float totalHeight = Screen.height;
		float areaHeight = TouchScreenKeyboard.area.height;

		// For example, a 480-pixel keyboard on a 1920-pixel screen gives 0.25.
		return (areaHeight / totalHeight);
	}

	private void DrawTextField()
	{
		Rect textFieldRect = new Rect(Screen.width*0.30f, // horizontal position left of screen
		                              Screen.height*(0.15f-keyboardHeight),     // vertical position top of screen
		                              Screen.width*0.40f,      // width of text field
		                              Screen.height*0.0625f); // height of text field

		// A white backing is drawn under the field so the black font stays readable.
		GUI.DrawTexture(textFieldRect,GuiStyleContainer.iGCM.white);

		// The returned text is written straight back, so the player's name changes as it is typed.
		GameManager.iGM.player.Name = GUI.TextField(textFieldRect , GameManager.iGM.player.Name, FontManager.iFM.SmallFont_Centered_Black);


	}
}
