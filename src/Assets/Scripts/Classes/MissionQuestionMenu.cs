/*
 * Draws the mission question screen on each OnGUI pass: a header, the battle area with a progress
 * bar and the battle system's own GUI, the question number and text, and buttons for answers,
 * hints and scrolling. Question text comes from the GameManager's current mission. TextOverflow
 * measures that text and caches its height and the scroll view's content rect in fields that the
 * rest of OnGUI reads. When the text is taller than 30% of the screen, it goes into a scroll view
 * with a toggle button that jumps down or back to the top. Buttons respond only while PopUpBuilder
 * reports no open popup.
 */
using System;
using UnityEngine;


[System.Serializable]
public class MissionQuestionMenu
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
		public Texture ViewAnswersTexture;
		public Texture scrollDownTexture;

		/// <summary>
		/// Measured pixel height of the question text, refreshed by each TextOverflow call and used
		/// for both the scroll label and the jump distance.
		/// </summary>
		private float height;

		/// <summary>
		/// The return value of BeginScrollView is not stored, so this changes only through the
		/// scroll buttons below: it is either zero or the jump offset.
		/// </summary>
		private Vector2 scrollPos = Vector2.zero;
		private Rect viewRect = new Rect (0, 0, 100, 100);

		public MissionQuestionMenu ()
		{
	
		}

		public void OnGUI ()
		{
		
				Graphics.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), PixelBorder, 7, 7, 7, 7);
				Graphics.DrawTexture (new Rect (Screen.width * 0.01f, Screen.height * 0.01f, Screen.width * 0.97f, Screen.height * 0.1f), GradedBox, 16, 16, 16, 16);
		
				GUI.Label (new Rect (Screen.width * 0.01f, Screen.height * 0.01f, Screen.width * 0.97f, Screen.height * 0.1f), "MISSION", FontManager.iFM.BigFont_Centered_White);
		
				Graphics.DrawTexture (new Rect (Screen.width * 0.01f, Screen.height * 0.113f, Screen.width * 0.97f, Screen.height * 0.295f), BattleBackground, 16, 16, 16, 16);
				Graphics.DrawTexture (new Rect (Screen.width * 0.01f, Screen.height * 0.412f, Screen.width * 0.97f, Screen.height * 0.1f), GradedBox, 16, 16, 16, 16);
		
				GUI.DrawTexture (new Rect (Screen.width * 0.07f, Screen.height * 0.42f, Screen.width * 0.15f, Screen.height * 0.085f), BattleIcon);
		
				float width = Screen.width * 0.68f;
		
				GUI.DrawTexture (new Rect (Screen.width * 0.235f, Screen.height * 0.44f, width, Screen.height * 0.05f), ProgressBarBG);
		
				// The fill compares (Level + 100 - EnemyHealth) with (Level + 100): for example,
				// Level 20 and EnemyHealth 60 give a ratio of 60 to 120.
				GUI.DrawTexture (new Rect (Screen.width * 0.235f, Screen.height * 0.44f, width * ((GameManager.iGM.player.Level + 100 - GameManager.iGM.enemy.EnemyHealth) / (GameManager.iGM.player.Level + 100)), Screen.height * 0.05f), ProgressBar);
		
				// Called after the battle background is drawn, so the battle system's GUI renders
				// over it.
				GameManager.iGM.battleSystem.OnGUI ();
		
		
				Graphics.DrawTexture (new Rect (Screen.width * 0.01f, Screen.height * 0.515f, Screen.width * 0.97f, Screen.height * 0.475f), LightBox, 16, 16, 16, 16);
				
				// One is added to questionsAnswered for display, so after two answered questions
				// the headline ends in 3.
				GUI.Label (new Rect (Screen.width * 0.24f, Screen.height * 0.52f, Screen.width * 0.7f, Screen.height * 0.1f), Localization.Text ("Mission_Question_headline") + (GameManager.iGM.player.CurrentMission.questionsAnswered + 1).ToString (), FontManager.iFM.BigFont_Left_White);
			
				// TextOverflow also refreshes height and viewRect, so it has to run before the
				// scroll view below uses them.
				if (TextOverflow ()) {

						// The label inside uses the same rect as viewRect, so content coordinates
						// line up with the scrollable area.
						GUI.BeginScrollView (new Rect (Screen.width * 0.07f, Screen.height * 0.625f, Screen.width * 0.83f, Screen.height * 0.24f), scrollPos, viewRect, GUIStyle.none, GUIStyle.none);

						GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.625f, Screen.width * 0.83f, height), GameManager.iGM.player.CurrentMission.currentQuestion.Name, FontManager.iFM.SmallFont_Left_White);
					
						GUI.EndScrollView ();
				} else {

						GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.625f, Screen.width * 0.83f, Screen.height * 0.3f), GameManager.iGM.player.CurrentMission.currentQuestion.Name, FontManager.iFM.SmallFont_Left_White);
				}
					
				// With noPopUp checked first, the button is not processed at all while a popup is
				// shown.
				if (PopUpBuilder.pB.noPopUp && GUI.Button (new Rect (Screen.width * 0.7f, Screen.height * 0.887f, Screen.width * 0.28f, Screen.height * 0.105f), string.Empty, GuiStyleContainer.iGCM.viewanswersButton)) {
						GameManager.iGM.ViewAnswers ();
				}
				
				if (PopUpBuilder.pB.noPopUp && GUI.Button (new Rect (Screen.width * 0.012f, Screen.height * 0.887f, Screen.width * 0.28f, Screen.height * 0.105f), string.Empty, GuiStyleContainer.iGCM.hintButton)) {
					
						// A zero delay still passes through the builder's coroutine before the
						// hint popup becomes visible.
						HelpPopUp hp = new HelpPopUp (GameManager.iGM.player.CurrentMission.currentQuestion.HelpText);
						GameManager.iGM.popUpBuilder.Open (hp, 0f);
				}
				
				
				// TextOverflow is evaluated again here, recomputing height for this pass.
				if (TextOverflow ()) {

						// At the top offset the button scrolls down; at any other offset it resets
						// to the top.
						if (scrollPos == Vector2.zero) {
							
								GUI.DrawTexture (new Rect (Screen.width * 0.43f, Screen.height * 0.88f, Screen.width * 0.15f, Screen.height * 0.09f), scrollDownTexture);

								if (PopUpBuilder.pB.noPopUp && GUI.Button (new Rect (Screen.width * 0.43f, Screen.height * 0.912f, Screen.width * 0.15f, Screen.height * 0.09f), string.Empty, GUIStyle.none)) {

										// Jumps by text height minus 30% of screen height plus 40
										// pixels: a height of 500 on an 800-pixel screen gives 500
										// - 240 + 40 = 300.
										scrollPos += new Vector2 (0, height - Screen.height*0.3f + 40);
								}

						} else {
					
								GUI.DrawTexture (new Rect (Screen.width * 0.43f, Screen.height * 0.88f, Screen.width * 0.15f, Screen.height * 0.09f), ViewAnswersTexture);

								if (PopUpBuilder.pB.noPopUp && GUI.Button (new Rect (Screen.width * 0.43f, Screen.height * 0.88f, Screen.width * 0.15f, Screen.height * 0.09f), string.Empty, GUIStyle.none)) {
										scrollPos = Vector2.zero;
								}
						}
			
				}
		}

		/// <summary>
		/// Returns true when the question text, wrapped to 83% of screen width in the small font,
		/// is taller than 30% of screen height, and updates height and viewRect as it does so.
		/// </summary>
		private bool TextOverflow ()
		{

		
				GUIContent content = new GUIContent (GameManager.iGM.player.CurrentMission.currentQuestion.Name);

				height = FontManager.iFM.SmallFont_Left_White.CalcHeight (content, Screen.width * 0.83f);

				viewRect = new Rect (Screen.width * 0.07f, Screen.height * 0.625f, Screen.width * 0.83f, height);

				if (height > Screen.height * 0.3f) {
						return true;
				}

				return false;
		}



}
