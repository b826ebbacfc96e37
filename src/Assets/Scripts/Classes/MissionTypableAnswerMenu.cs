/*
 * Draws the answer-entry screen for a mission question where the player types free text, switching
 * layout depending on whether the on-screen keyboard is visible. Without the keyboard, it shows
 * the full battle area, a button back to the question, and a notepad text area with a submit
 * button. With the keyboard, it packs the header, progress bar, question number and text area into
 * the upper part of the screen. Both layouts edit the answer field. CheckAnswer grades that answer
 * against the current question's correct answer, reports the result to the GameManager, and then
 * clears it.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MissionTypableAnswerMenu
{

		public Texture PixelBorder;
		public Texture GradedBox;
		public Texture BattleBackground;
		public Texture BackTexture;
		public Texture BattleIcon;
		public Texture LightBox;
		public Texture ProgressBarBG;
		public Texture ProgressBar;
		public Texture MissionTexture;
		public Texture ViewQuestionsTexture;
		public Texture AnswerTexture;
		public Texture NotePad;

		/// <summary>
		/// Starts empty; the empty check selects the prompt label and blocks submitting an empty
		/// answer.
		/// </summary>
		public string answer = string.Empty;
		public string hint;

		/// <summary>
		/// Update reads this without a null check, so it has to hold a keyboard before Update is
		/// called.
		/// </summary>
		private TouchScreenKeyboard tsKeyboard;
		
		public MissionTypableAnswerMenu ()
		{
		
		}

		public void OnGUI ()
		{
				// TouchScreenKeyboard.visible is static, so any visible system keyboard selects
				// the compact layout.
				if (TouchScreenKeyboard.visible) {
						OnGUIKeyboardActive ();	
				} else {

						OnGUIKeyboardInactive ();
				}

		}

		public void OnGUIKeyboardInactive ()
		{
				Graphics.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), PixelBorder, 7, 7, 7, 7);
				Graphics.DrawTexture (new Rect (Screen.width * 0.01f, Screen.height * 0.01f, Screen.width * 0.97f, Screen.height * 0.1f), GradedBox, 16, 16, 16, 16);
		
				GUI.Label (new Rect (Screen.width * 0.01f, Screen.height * 0.01f, Screen.width * 0.97f, Screen.height * 0.1f), "MISSION", FontManager.iFM.BigFont_Centered_White);
		
				Graphics.DrawTexture (new Rect (Screen.width * 0.01f, Screen.height * 0.113f, Screen.width * 0.97f, Screen.height * 0.295f), BattleBackground, 16, 16, 16, 16);
				Graphics.DrawTexture (new Rect (Screen.width * 0.01f, Screen.height * 0.412f, Screen.width * 0.97f, Screen.height * 0.1f), GradedBox, 16, 16, 16, 16);
		
				GUI.DrawTexture (new Rect (Screen.width * 0.07f, Screen.height * 0.42f, Screen.width * 0.15f, Screen.height * 0.085f), BattleIcon);
		
				float width = Screen.width * 0.68f;
		
				GUI.DrawTexture (new Rect (Screen.width * 0.235f, Screen.height * 0.44f, width, Screen.height * 0.05f), ProgressBarBG);
		
				// Same fill ratio as the question screen: Level + 100 minus EnemyHealth, compared
				// with Level + 100.
				GUI.DrawTexture (new Rect (Screen.width * 0.235f, Screen.height * 0.44f, width * ((GameManager.iGM.player.Level + 100 - GameManager.iGM.enemy.EnemyHealth) / (GameManager.iGM.player.Level + 100)), Screen.height * 0.05f), ProgressBar);
		
				GameManager.iGM.battleSystem.OnGUI ();
		
		
				Graphics.DrawTexture (new Rect (Screen.width * 0.01f, Screen.height * 0.515f, Screen.width * 0.97f, Screen.height * 0.11f), LightBox, 16, 16, 16, 16);
		
				GUI.DrawTexture (new Rect (Screen.width * 0.065f, Screen.height * 0.525f, Screen.width * 0.15f, Screen.height * 0.09f), MissionTexture);
				GUI.Label (new Rect (Screen.width * 0.24f, Screen.height * 0.52f, Screen.width * 0.7f, Screen.height * 0.1f), Localization.Text ("Mission_Question_headline") + (GameManager.iGM.player.CurrentMission.questionsAnswered + 1).ToString (), FontManager.iFM.BigFont_Left_White);
			
				
				
				if (PopUpBuilder.pB.noPopUp && GUI.Button (new Rect (Screen.width * 0.7f, Screen.height * 0.515f, Screen.width * 0.28f, Screen.height * 0.105f), string.Empty, GuiStyleContainer.iGCM.viewQuestionButton)) {
					GameManager.iGM.ViewQuestions();
				}

				// The notepad, input field and submit button are drawn only while no popup is
				// open, so a result popup hides the input.
				if (PopUpBuilder.pB.noPopUp) {
						GUI.DrawTexture (new Rect (Screen.width * 0.01f, Screen.height * 0.64f, Screen.width * 0.97f, Screen.height * 0.25f), NotePad);
			
						// The prompt label shows only while answer is empty; once text is typed,
						// the label changes.
						if (answer == string.Empty) {
								GUI.Label (new Rect (Screen.width * 0.13f, Screen.height * 0.67f, Screen.width * 0.75f, Screen.height * 0.23f), "Indtast svar: ", FontManager.iFM.SmallFont_Left_Black);
						} else {
								GUI.Label (new Rect (Screen.width * 0.13f, Screen.height * 0.67f, Screen.width * 0.75f, Screen.height * 0.23f), "Dit svar: ", FontManager.iFM.SmallFont_Left_Black);
			
						}

						// TextArea returns the edited string on each pass, and writing it back to
						// answer keeps the text between frames, capped at 224 characters.
						answer = GUI.TextArea (new Rect (Screen.width * 0.13f, Screen.height * 0.72f, Screen.width * 0.75f, Screen.height * 0.15f), answer, 224, FontManager.iFM.SmallFont_Left_Black);


						// GUI.Button is evaluated before the empty check, so the button draws and
						// reacts, but CheckAnswer runs only when answer is non-empty.
						if (PopUpBuilder.pB.noPopUp && GUI.Button (new Rect (Screen.width * 0.01f, Screen.height * 0.9f, Screen.width * 0.97f, Screen.height * 0.085f), string.Empty, GuiStyleContainer.iGCM.GreenButton) && answer != string.Empty) {

								Debug.Log ("Check Answer");
								CheckAnswer ();
							
						}

						// This label is drawn after the button so its text renders over the green
						// button.
						GUI.Label (new Rect (Screen.width * 0.03f, Screen.height * 0.9f, Screen.width * 0.97f, Screen.height * 0.085f), "Send kommentar".ToUpper (), FontManager.iFM.BigFont_Centered_White);
				}
		}

		/// <summary>
		/// The compact layout omits the battle background, the battle system's GUI, the
		/// view-question button and the submit button.
		/// </summary>
		public void OnGUIKeyboardActive ()
		{
				Graphics.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), PixelBorder, 7, 7, 7, 7);
				Graphics.DrawTexture (new Rect (Screen.width * 0.01f, Screen.height * 0.01f, Screen.width * 0.97f, Screen.height * 0.1f), GradedBox, 16, 16, 16, 16);
		
				GUI.Label (new Rect (Screen.width * 0.01f, Screen.height * 0.01f, Screen.width * 0.97f, Screen.height * 0.1f), "MISSION", FontManager.iFM.BigFont_Centered_White);
				Graphics.DrawTexture (new Rect (Screen.width * 0.01f, Screen.height * 0.112f, Screen.width * 0.97f, Screen.height * 0.1f), GradedBox, 16, 16, 16, 16);
		
		
				GUI.DrawTexture (new Rect (Screen.width * 0.07f, Screen.height * 0.12f, Screen.width * 0.15f, Screen.height * 0.085f), BattleIcon);
		
				float width = Screen.width * 0.68f;
		
				GUI.DrawTexture (new Rect (Screen.width * 0.235f, Screen.height * 0.14f, width, Screen.height * 0.05f), ProgressBarBG);
		
				GUI.DrawTexture (new Rect (Screen.width * 0.235f, Screen.height * 0.14f, width * ((GameManager.iGM.player.Level + 100 - GameManager.iGM.enemy.EnemyHealth) / (GameManager.iGM.player.Level + 100)), Screen.height * 0.05f), ProgressBar);
		
				
		
				Graphics.DrawTexture (new Rect (Screen.width * 0.01f, Screen.height * 0.212f, Screen.width * 0.97f, Screen.height * 0.11f), LightBox, 16, 16, 16, 16);
		
				GUI.DrawTexture (new Rect (Screen.width * 0.065f, Screen.height * 0.22f, Screen.width * 0.15f, Screen.height * 0.09f), MissionTexture);
				GUI.Label (new Rect (Screen.width * 0.24f, Screen.height * 0.215f, Screen.width * 0.7f, Screen.height * 0.1f), Localization.Text ("Mission_Question_headline") + (GameManager.iGM.player.CurrentMission.questionsAnswered + 1).ToString (), FontManager.iFM.BigFont_Left_White);
			
				GUI.DrawTexture (new Rect (Screen.width * 0.01f, Screen.height * 0.33f, Screen.width * 0.97f, Screen.height * 0.25f), NotePad);
		
				GUI.Label (new Rect (Screen.width * 0.1f, Screen.height * 0.36f, Screen.width * 0.75f, Screen.height * 0.23f), "Dit svar: ", FontManager.iFM.SmallFont_Left_Black);
		
				// In this layout the text area caps input at 64 characters, compared with 224 in
				// the other layout.
				answer = GUI.TextArea (new Rect (Screen.width * 0.1f, Screen.height * 0.41f, Screen.width * 0.75f, Screen.height * 0.23f), answer, 64, FontManager.iFM.SmallFont_Left_Black);
		
				
				
		}

		/// <summary>
		/// When the keyboard reports done, the answer is graded and the keyboard's text is cleared;
		/// a canceled keyboard changes nothing.
		/// </summary>
		public void Update ()
		{
				if (tsKeyboard.done) {

						CheckAnswer ();
						tsKeyboard.text = string.Empty;
				} else if (tsKeyboard.wasCanceled) {

				} 

		
		}

		/// <summary>
		/// Lower-cases both strings and tests whether the answer contains the correct answer, so
		/// extra words still pass: a correct answer of "Paris" matches "it is paris". The answer is
		/// cleared afterwards either way.
		/// </summary>
		public void CheckAnswer ()
		{
				string corAnswer = GameManager.iGM.player.CurrentMission.currentQuestion.CorrectAnswer.ToLower ();

				answer = answer.ToLower ();

				if (answer.Contains (corAnswer)) {
						GameManager.iGM.AnswerCorrect ();
				} else
						GameManager.iGM.AnswerWrong ();

				answer = string.Empty;
		}


}
