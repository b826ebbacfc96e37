/*
 * A help pop-up that shows the given text under a localized headline over a dark backdrop. Its OK
 * button only closes the pop-up through PopUpBuilder.pB; it runs no action.
 */
using UnityEngine;
using System;

//PopUp with message and headline
public class HelpPopUp : PopUp {
	
	public string helpText;
	
	//Constructor
	public HelpPopUp(string helpText){
		this.helpText = helpText;
	}
	
	//OnGui
	public override void OnGUI(){
		Graphics.DrawTexture (new Rect (Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.8f, Screen.height * 0.8f), PopUpBuilder.pB.PopupBackgroundTexture, 16, 16, 16, 16);
		Graphics.DrawTexture (new Rect (Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.8f, Screen.height * 0.8f), PopUpBuilder.pB.DarkBox, 16, 16, 16, 16);
		DrawBackDrop ();
		GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.1f, Screen.width * 0.6f, Screen.height * 0.1f),Localization.Text("Help-Headline"), FontManager.iFM.BigFont_Centered_White);
		// The text rect starts at the same 0.1 height as the headline and is 0.5 tall, so long
		// help text wraps downward beneath it.
		GUI.Label(new Rect(Screen.width * 0.25f, Screen.height * 0.1f, Screen.width * 0.5f, Screen.height * 0.5f),helpText,  FontManager.iFM.BigFont_Left_White);
		// The button spans 20 to 80% of the width and 70 to 80% of the height. The "OK" label
		// drawn after it at 0.35 to 0.65 sits on top of it.
		GuiStyleContainer.DrawButton (20, 70, 60, 10, ButtonColor.grey, ()=>{PopUpBuilder.pB.Close();}, true);
		GUI.Label (new Rect (Screen.width * 0.35f, Screen.height * 0.7f, Screen.width * 0.3f, Screen.height * 0.1f), "OK", FontManager.iFM.BigFont_Centered_White);
	}
	
	private void DrawBackDrop(){
		Graphics.DrawTexture (new Rect (Screen.width * 0.175f, Screen.height * 0.25f, Screen.width * 0.65f, Screen.width * 0.65f), GuiStyleContainer.iGCM.BackDropDark);
	}
}
