/*
 * A level-up pop-up that shows the new level, the skills gained and an Ok button. It also shows an
 * indicator bar that fills from bottom to top. The constructor starts AnimatePopUp on
 * GameManager.iGM, which drives the bar's fields in each frame while OnGUI only draws them.
 * Pressing Ok runs the action and closes the pop-up through PopUpBuilder.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
//PopUp with message and headline
public class LevelUpPopUp : PopUp {
	
	private float level;
	private string skillsGained;
	
	/// <summary>
	/// y and height are the bar's target top and full height. yTime and hTime are its current top
	/// and height, updated in each frame by the coroutine.
	/// </summary>
	private float height;
	private float y;
	private float yTime;
	private float hTime;
	
	//Constructors
	public LevelUpPopUp(string headline, string message, string skillsGained, float newLevel, Action action){
		this.headline = headline;
		this.message = message;
		this.skillsGained = skillsGained;
		this.level = newLevel;
		CurrentAction = action;
		// StartCoroutine runs AnimatePopUp up to its first yield before returning, so the bar's
		// fields are set before the first OnGUI draws them.
		GameManager.iGM.StartCoroutine(AnimatePopUp());
	}
	
	//OnGui
	public override void OnGUI(){
		Graphics.DrawTexture(new Rect(Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.8f, Screen.height * 0.8f), PopUpBuilder.pB.PopupBackgroundTexture, 16, 16, 16, 16);
		Graphics.DrawTexture(new Rect(Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.8f, Screen.height * 0.8f), PopUpBuilder.pB.DarkBox, 16, 16, 16, 16);
		DrawBackDrop();
		GUI.Label (new Rect (Screen.width * 0.2f, Screen.height * 0.1f, Screen.width * 0.6f, Screen.height * 0.1f), headline, FontManager.iFM.BigFont_Centered_White);
		GUI.Label (new Rect (Screen.width * 0.1f, Screen.height * 0.12f, Screen.width * 0.8f, Screen.height * 0.3f),level.ToString(),FontManager.iFM.HugeFont_Center_White);
		GUI.Label (new Rect (Screen.width * 0.1f, Screen.height * 0.51f, Screen.width * 0.8f, Screen.height * 0.3f),skillsGained, FontManager.iFM.BigFont_Centered_White);
		DrawSingleButton();
		DrawIndicator();
	}
	
	private void DrawSingleButton(){
		Graphics.DrawTexture(new Rect(Screen.width * 0.2f,Screen.height * 0.7f, Screen.width * 0.6f, Screen.height * 0.1f), PopUpBuilder.pB.PopupOkTexture, 16, 16, 16, 16);
		GUI.Label (new Rect (Screen.width * 0.35f, Screen.height * 0.7f, Screen.width * 0.3f, Screen.height * 0.1f), "Ok", FontManager.iFM.BigFont_Centered_White);
		if(GUI.Button(new Rect(Screen.width * 0.2f,Screen.height * 0.7f, Screen.width * 0.6f, Screen.height * 0.1f), string.Empty, GUIStyle.none)){
			if(CurrentAction != null){
				CurrentAction();
			}
			PopUpBuilder.pB.Close();
		}
	}
	
	private void DrawIndicator(){
		// The indicator uses fixed pixel sizes, 143 by 178. It is centred by subtracting half its
		// width, 71.5.
		Graphics.DrawTexture (new Rect(Screen.width/2f - 71.5f, Screen.height * 0.45f, 143, 178), GuiStyleContainer.iGCM.IndicatorBackDrop);
		Graphics.DrawTexture (new Rect (Screen.width / 2f - 71.5f, yTime, 143, hTime), GuiStyleContainer.iGCM.Indicator);
	}
	
	private void DrawBackDrop(){
		Graphics.DrawTexture (new Rect (Screen.width * 0.15f, Screen.height * 0.07f, Screen.width * 0.7f, Screen.width * 0.7f), GuiStyleContainer.iGCM.BackDropDark);
	}
	
	private IEnumerator AnimatePopUp(){
		// The old level is shown while the bar fills; the new level is restored once it is full.
		// With newLevel 5, the pop-up shows 4 and then 5.
		level--;
		y = Screen.height * 0.45f;
		height = 178;
		
		hTime = 0;
		yTime = y + height;
		// The bar's top eases from the bottom edge toward y, and its height is whatever lies
		// between them. At 60 fps the factor is 0.05, so the first frame grows the bar by about
		// 8.9 of its 178 pixels. The loop ends once the top is within 1 pixel of y.
		while(y <= yTime - 1f){
			yTime = Mathf.Lerp (yTime, y, Time.deltaTime * 3f);
			hTime = y + height - yTime;
			yield return null;
		}
		
		level++;
	}
	
}
