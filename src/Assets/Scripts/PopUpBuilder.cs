/*
 * Keeps one popup at a time and draws it from OnGUI while noPopUp is false. Awake publishes the
 * instance as the static pB, which the popup and menu classes use for textures, the open flag and
 * Close. Each Open overload replaces the stored popup at once but clears noPopUp only after a
 * coroutine waits the given delay. Close just sets the flag back.
 */
using System;
using UnityEngine;
using System.Collections;

public class PopUpBuilder : MonoBehaviour
{
		public delegate void PopUpAction ();

		[HideInInspector]
		public static PopUpBuilder pB;

		public Texture
				PopupBackgroundTexture;
		public Texture
				DarkBox;
		public Texture
				PopupOkTexture;

		private PopUp popUp;
		/// <summary>
		/// True while nothing is shown; menus check it to disable their own buttons behind a popup.
		/// </summary>
		public bool noPopUp = true;

		private void Awake ()
		{
				pB = this;
		}

		public void Open (string headline, string message, string[] answers, Action action, float delayed = 0)
		{
				popUp = new PopUp (headline, message, answers, action);
				StartCoroutine (OpenPopUp (delayed));
		}

		public void Open (string headline, string message, string[] answers, float delayed = 0)
		{
				popUp = new PopUp (headline, message, answers);
				StartCoroutine (OpenPopUp (delayed));
		}

		/// <summary>
		/// The popup is swapped immediately, so if one is already visible, the new one replaces it
		/// on the next OnGUI pass before the delay ends.
		/// </summary>
		public void Open (PopUp popUp, float delayed = 0)
		{
				this.popUp = popUp;
				StartCoroutine (OpenPopUp (delayed));
		}



	
		public void Close ()
		{
				Debug.Log ("Closing Pop Up");
				noPopUp = true;
		}


		IEnumerator OpenPopUp (float delayed)
		{
				// WaitForSeconds uses scaled time, so with Time.timeScale at zero a non-zero delay
				// does not run out.
				yield return new WaitForSeconds (delayed);
				noPopUp = false;
		}
	


		public void OnGUI ()
		{
				// popUp is read only when noPopUp is false, which happens only after an Open call
				// has assigned it.
				if (!noPopUp) {
						popUp.OnGUI ();
				}
		}
}
