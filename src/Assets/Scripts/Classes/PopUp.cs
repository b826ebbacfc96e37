/*
 * Holds the data for a generic dialog (headline, message, optional button captions and an optional
 * callback) and draws it on each OnGUI pass with PopUpBuilder's textures. The box is taller when
 * answers is set. One caption gives a single button; other lengths give two buttons, of which only
 * the first runs CurrentAction. Buttons close through PopUpBuilder, which only resets its flag and
 * does not destroy this object. Subclasses override OnGUI and can invoke CurrentAction themselves.
 */
using System;
using UnityEngine;

[System.Serializable]
public class PopUp
{
		public string headline;
		public string message;
		public string[] answers;
		/// <summary>
		/// Protected so that subclasses can run it; it stays null when a constructor without an
		/// action is used.
		/// </summary>
		protected Action CurrentAction;

		private bool NoAnswers;

		public PopUp (string headline, string message, string[] answers, Action action)
		{
				this.headline = headline;
				this.message = message;
				this.answers = answers;
				CurrentAction = action;

		}

		public PopUp (string headline, string message, string[] answers)
		{
				this.headline = headline;
				this.message = message;
				this.answers = answers;
		}

		public PopUp (string headline, string message)
		{
				this.headline = headline;
				this.message = message;

		}

		public PopUp ()
		{
				
		}

		public virtual void OnGUI ()
		{
		
				// A null answers array means a message-only box 30% of the screen tall; otherwise
				// the box is 40% tall to fit the button row at 54%.
				if (answers == null) {

						Graphics.DrawTexture (new Rect (Screen.width * 0.15f, Screen.height * 0.3f, Screen.width * 0.7f, Screen.height * 0.3f), PopUpBuilder.pB.PopupBackgroundTexture, 16, 16, 16, 16);
						Graphics.DrawTexture (new Rect (Screen.width * 0.15f, Screen.height * 0.3f, Screen.width * 0.7f, Screen.height * 0.3f), PopUpBuilder.pB.DarkBox, 16, 16, 16, 16);
			
				} else {
						Graphics.DrawTexture (new Rect (Screen.width * 0.15f, Screen.height * 0.3f, Screen.width * 0.7f, Screen.height * 0.4f), PopUpBuilder.pB.PopupBackgroundTexture, 16, 16, 16, 16);
						Graphics.DrawTexture (new Rect (Screen.width * 0.15f, Screen.height * 0.3f, Screen.width * 0.7f, Screen.height * 0.4f), PopUpBuilder.pB.DarkBox, 16, 16, 16, 16);
				}
		

				//Headline
				GUI.Label (new Rect (Screen.width * 0.2f, Screen.height * 0.35f, Screen.width * 0.6f, Screen.height * 0.1f), headline, FontManager.iFM.BigFont_Centered_White);
				GUI.Label (new Rect (Screen.width * 0.2f, Screen.height * 0.425f, Screen.width * 0.6f, Screen.height * 0.1f), message, FontManager.iFM.SmallFont_Centered_White);
		
				if (answers != null) {
						// Any length other than one uses the two-button layout, which reads
						// indices 0 and 1 only.
						if (answers.Length == 1) {
								DrawSingleButton ();
						} else {
								DrawMultipleButtons ();
						}
				}
		}

		private void DrawMultipleButtons ()
		{
				Graphics.DrawTexture (new Rect (Screen.width * 0.22f, Screen.height * 0.54f, Screen.width * 0.25f, Screen.height * 0.1f), PopUpBuilder.pB.PopupOkTexture, 16, 16, 16, 16);
				GUI.Label (new Rect (Screen.width * 0.22f, Screen.height * 0.54f, Screen.width * 0.25f, Screen.height * 0.1f), answers [0], FontManager.iFM.BigFont_Centered_White);
				if (GUI.Button (new Rect (Screen.width * 0.2f, Screen.height * 0.54f, Screen.width * 0.25f, Screen.height * 0.1f), string.Empty, GUIStyle.none)) {

						Debug.Log ("About to execute current action");

						// CurrentAction runs before Close, so the action sees the popup still
						// marked as open.
						if (CurrentAction != null) {
								CurrentAction ();
						}

						PopUpBuilder.pB.Close ();
				}

				Graphics.DrawTexture (new Rect (Screen.width * 0.52f, Screen.height * 0.54f, Screen.width * 0.25f, Screen.height * 0.1f), PopUpBuilder.pB.PopupOkTexture, 16, 16, 16, 16);
				GUI.Label (new Rect (Screen.width * 0.50f, Screen.height * 0.54f, Screen.width * 0.25f, Screen.height * 0.1f), answers [1], FontManager.iFM.BigFont_Centered_White);

				// The second button only closes the popup and never runs CurrentAction.
				if (GUI.Button (new Rect (Screen.width * 0.50f, Screen.height * 0.54f, Screen.width * 0.25f, Screen.height * 0.1f), string.Empty, GUIStyle.none)) {

						PopUpBuilder.pB.Close ();
				}
		}

		/// <summary>
		/// Draws a single centred button spanning 30% to 70% of the width; a press runs
		/// CurrentAction if it is set, then closes the popup.
		/// </summary>
		private void DrawSingleButton ()
		{
				Graphics.DrawTexture (new Rect (Screen.width * 0.3f, Screen.height * 0.54f, Screen.width * 0.4f, Screen.height * 0.1f), PopUpBuilder.pB.PopupOkTexture, 16, 16, 16, 16);
				GUI.Label (new Rect (Screen.width * 0.35f, Screen.height * 0.54f, Screen.width * 0.3f, Screen.height * 0.1f), answers [0], FontManager.iFM.BigFont_Centered_White);

			

				if (GUI.Button (new Rect (Screen.width * 0.3f, Screen.height * 0.54f, Screen.width * 0.4f, Screen.height * 0.1f), string.Empty, GUIStyle.none)) {
						if (CurrentAction != null) {
								CurrentAction ();
						}
		
						PopUpBuilder.pB.Close ();
				}

		}
}
