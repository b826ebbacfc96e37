/*
 * Draws a full-screen mission-failed dialog on top of the PopUp base class, using the textures
 * held by the PopUpBuilder singleton and fonts from FontManager. The constructor stores only the
 * headline, so the base message and answers fields stay unset. Each OnGUI pass layers a
 * background, a dark box, a red backdrop, the headline and localized failure text. It then draws a
 * button whose callback closes the popup before asking the GameManager to pick a new mission.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MissionFailedPopUp : PopUp
{
		private int score;
		private int exp;


		/// <summary>
		/// Only the headline is set, and this OnGUI never reads message or answers, so the
		/// base-class button layout is not used here.
		/// </summary>
		public MissionFailedPopUp (string headline)
		{
				this.headline = headline;


		}

		public override void OnGUI ()
		{
				Graphics.DrawTexture (new Rect (Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.8f, Screen.height * 0.8f), PopUpBuilder.pB.PopupBackgroundTexture, 16, 16, 16, 16);
				// Both textures share one rect and have 16-pixel borders on each side, so they
				// stretch as nine-slice frames, with the dark box drawn over the background.
				Graphics.DrawTexture (new Rect (Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.8f, Screen.height * 0.8f), PopUpBuilder.pB.DarkBox, 16, 16, 16, 16);

				DrawBackDrop ();

				//Headline
				GUI.Label (new Rect (Screen.width * 0.2f, Screen.height * 0.1f, Screen.width * 0.6f, Screen.height * 0.1f), headline, FontManager.iFM.BigFont_Centered_White);

				GUI.Label (new Rect (Screen.width * 0.15f, Screen.height * 0.2f, Screen.width * 0.7f, Screen.height * 0.2f), Localization.Text ("mission_failed_text"), FontManager.iFM.BigFont_Centered_White);

		
				// The delegate runs only on a press; Close clears the popup flag before
				// SelectNewMission runs.
				GuiStyleContainer.DrawButton (20f, 70f, 60f, 10f, ButtonColor.grey, delegate {

						PopUpBuilder.pB.Close ();
						GameManager.iGM.SelectNewMission ();

				}, true);

				// The Ok label is drawn after the button so its text renders on top of it.
				GUI.Label (new Rect (Screen.width * 0.35f, Screen.height * 0.7f, Screen.width * 0.3f, Screen.height * 0.1f), "Ok",
			    FontManager.iFM.BigFont_Centered_White);

 
		}

		/// <summary>
		/// Draws an Ok button across 60% of the width at 70% height; a press runs CurrentAction if
		/// one is set and then closes the popup.
		/// </summary>
		private void DrawSingleButton ()
		{
				Graphics.DrawTexture (new Rect (Screen.width * 0.2f, Screen.height * 0.7f, Screen.width * 0.6f, Screen.height * 0.1f), PopUpBuilder.pB.PopupOkTexture, 16, 16, 16, 16);
				GUI.Label (new Rect (Screen.width * 0.35f, Screen.height * 0.7f, Screen.width * 0.3f, Screen.height * 0.1f), "Ok", FontManager.iFM.BigFont_Centered_White);

				if (GUI.Button (new Rect (Screen.width * 0.2f, Screen.height * 0.7f, Screen.width * 0.6f, Screen.height * 0.1f), string.Empty, GUIStyle.none)) {
						if (CurrentAction != null) {
								CurrentAction ();
						}
		
						PopUpBuilder.pB.Close ();
				}

		}

		private void DrawBackDrop ()
		{
				// Width and height both scale with Screen.width, so the backdrop is square: on a
				// 1000-pixel-wide screen it is 650 by 650 pixels.
				Graphics.DrawTexture (new Rect (Screen.width * 0.175f, Screen.height * 0.25f, Screen.width * 0.65f, Screen.width * 0.65f), GuiStyleContainer.iGCM.BackDropRed);
		}

}
