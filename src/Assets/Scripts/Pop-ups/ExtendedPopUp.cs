/*
 * A centred pop-up with a headline, a message and an optional "+exp" line, closed by an Ok button.
 * Pressing Ok runs CurrentAction if one is set and then calls PopUpBuilder.pB.Close.
 */
using UnityEngine;

//PopUp with message and headline
public class ExtendedPopUp : PopUp {
	
	/// <summary>
	/// killedEnemy decides whether the experience line is drawn; expGained is its value.
	/// </summary>
	protected bool killedEnemy;
	protected bool Correct;
	protected float expGained;
	
	//Constructor
	public ExtendedPopUp(string message, string headline, bool CorrectAnswer, bool killedEnemy = false, float expGained = 0){
		this.killedEnemy = killedEnemy;
		this.Correct = CorrectAnswer;
		this.expGained = expGained;
		this.message = message;
		this.headline = headline;
	}
	
	//OnGui
	public override void OnGUI(){
		Graphics.DrawTexture (new Rect (Screen.width * 0.15f, Screen.height * 0.3f, Screen.width * 0.7f, Screen.height * 0.4f), PopUpBuilder.pB.PopupBackgroundTexture, 16, 16, 16, 16);
		Graphics.DrawTexture (new Rect (Screen.width * 0.15f, Screen.height * 0.3f, Screen.width * 0.7f, Screen.height * 0.4f), PopUpBuilder.pB.DarkBox, 16, 16, 16, 16);
		
		GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.35f, Screen.width * 0.6f, Screen.height * 0.1f),headline, FontManager.iFM.BigFont_Centered_White);
		GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.425f, Screen.width * 0.6f, Screen.height * 0.1f),message, FontManager.iFM.SmallFont_Centered_White);
		if(killedEnemy){
			// expGained is a float, so ToString can show decimals; 12.5 displays as "+12.5".
			GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.5f, Screen.width * 0.6f, Screen.height * 0.1f), "+" + expGained.ToString(), FontManager.iFM.SmallFont_Centered_White);
		}
		
		Graphics.DrawTexture(new Rect(Screen.width * 0.3f, Screen.height * 0.54f, Screen.width * 0.4f, Screen.height * 0.1f), PopUpBuilder.pB.PopupOkTexture, 16, 16, 16, 16);
		GUI.Label(new Rect(Screen.width * 0.35f, Screen.height * 0.54f, Screen.width * 0.3f, Screen.height * 0.1f), "Ok", FontManager.iFM.BigFont_Centered_White);
		// A transparent button over the Ok texture's rect makes the whole drawn button clickable.
		if(GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.54f, Screen.width * 0.4f, Screen.height * 0.1f), string.Empty, GUIStyle.none)){
			// Without this null check, pressing Ok on a pop-up built with no action would throw
			// before the pop-up closed.
			if(CurrentAction != null){
				CurrentAction();
			}
			PopUpBuilder.pB.Close();
		}
	}
	
}
