/*
 * Holds the GUI styles and textures assigned in the editor in one scene component, and offers
 * static immediate-mode helpers that read them through the static reference set in Start. Each
 * helper turns percentage or fractional coordinates into pixels from Screen.width and
 * Screen.height, so layouts scale with the screen. The helpers are meant to be called from OnGUI
 * after Start has run. Button helpers check PopUpBuilder.pB.noPopUp, so clicks are ignored while a
 * pop-up is open.
 */
using UnityEngine;

public class GuiStyleContainer: MonoBehaviour
{

	[HideInInspector]
	public static GuiStyleContainer iGCM;

	public GUIStyle backButton;
	public GUIStyle hintButton;
	public GUIStyle viewanswersButton;
	public GUIStyle viewQuestionButton;
	public GUIStyle scrollBar;
	public GUIStyle scrollButton;
	public Texture GradedBox;
	public Texture DarkGradedBox;
	public Texture BlueGradedBox;
	public Texture GreenGradedBox;

	public Texture GreenBox;

	public Texture ContinueTexture;

	public Texture white;
	public Texture pixelBorder;
	public Material whiteMat;

	public Texture IndicatorBackDrop;
	public Texture Indicator;

	public Texture BackDropLight;
	public Texture BackDropDark;
	public Texture BackDropRed;
	public Texture ExpIcon;
	public Texture ScoreIcon;
	public Texture EnemyDefeated;

	public GUISkin skin;

	public GUIStyle GreenButton;
	public GUIStyle BlueButton;
	public GUIStyle RedButton;
	public GUIStyle GreyButton;

	// Use this for initialization
	void Start()
	{
		iGCM = this;
	}

	public static void DrawGradedBox(float xPosPct, float yPosPct, float widthPct, float heightPct, bool DarkGradedBox = false)
	{
		if (!DarkGradedBox)
		{
			// The four 16s are the left, right, top and bottom borders in pixels that stay
			// unstretched, so the box corners keep their shape at any size; for example xPosPct 10
			// on a 1920-wide screen gives x = 192.
			Graphics.DrawTexture(new Rect(
				Screen.width * xPosPct / 100, Screen.height * yPosPct / 100, Screen.width * widthPct / 100, Screen.height * heightPct / 100),
					iGCM.GradedBox, 16, 16, 16, 16);
		}
		else
		{
			Graphics.DrawTexture(new Rect(
				Screen.width * xPosPct / 100, Screen.height * yPosPct / 100, Screen.width * widthPct / 100, Screen.height * heightPct / 100),
					iGCM.DarkGradedBox, 16, 16, 16, 16);
		}
	}

	public static void DrawBackButton()
	{
		// Fills the top-right band, starting at 71% of the width, 28% wide and 10.5% tall.
		if (GUI.Button(new Rect(Screen.width * 0.71f, Screen.height * 0.01f, Screen.width * 0.28f, Screen.height * 0.105f), string.Empty, iGCM.backButton))
		{
			// With no missions the press does nothing.
			if (GameManager.iGM.Missions.Count != 0)
			{
				// While the on-screen keyboard is visible, a press only closes the keyboard and
				// leaves the menu unchanged.
				if (TouchScreenKeyboard.visible)
				{
					InputHandler.iIH.closeKeyboard();
				}
				else
				{
					if (PopUpBuilder.pB.noPopUp)
					{
						// Pops the current menu and then shows the one beneath without removing
						// it, so the top of the stack stays equal to the current menu; with [Main,
						// Settings] it removes Settings and shows Main. The stack needs at least
						// two entries, since Peek on an empty Stack throws.
						GameManager.iGM.CurrentMenuOnGUI = GameManager.iGM.BackGUIStack.Pop();
						GameManager.iGM.CurrentMenuOnGUI = GameManager.iGM.BackGUIStack.Peek();
					}
				}
			}
		}
	}

	public static void DrawTitle(string inputText)
	{
		GUI.Label(new Rect(Screen.width * 0.01f, Screen.height * 0.01f, Screen.width * 0.97f, Screen.height * 0.1f), Localization.Text(inputText), FontManager.iFM.BigFont_Centered_White);
	}

	public static void DrawTextString(float xPosPct, float yPosPct, float widthPct, float heightPct, GUIStyle gStyle, string input, bool toLocalization = true)
	{
		// Percentages run from 0 to 100; for example widthPct 50 on an 800-wide screen gives 400
		// pixels.
		Rect boxDimensions = new Rect(Screen.width * xPosPct / 100, Screen.height * yPosPct / 100, Screen.width * widthPct / 100, Screen.height * heightPct / 100);
		// Pass false for text that is already localized or built at runtime, such as numbers.
		if (toLocalization)
		{
			GUI.Label(boxDimensions, Localization.Text(input), gStyle);
		}
		else
		{
			GUI.Label(boxDimensions, input, gStyle);
		}
	}

	public static void NextButton(System.Action next, string input)
	{
		// Only the clickable button is hidden behind a pop-up; the label and arrow below are still
		// drawn.
		if (PopUpBuilder.pB.noPopUp)
		{
			if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.9f, Screen.width * 0.97f, Screen.height * 0.09f), string.Empty, iGCM.GreenButton))
			{
				next();
			}
		}

		GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.895f, Screen.width * 0.8f, Screen.height * 0.1f), Localization.Text(input), FontManager.iFM.BigFont_Centered_White);
		// The arrow's size comes from the screen height, so its shape holds on any aspect ratio,
		// and it is shifted left by roughly half its size to sit around 82% of the width.
		GUI.DrawTexture(new Rect(Screen.width * 0.82f - (Screen.height * 0.085f / 2), Screen.height * 0.9f, Screen.height * 0.091f, Screen.height * 0.085f),iGCM.ContinueTexture);
	}

	public static void DrawIcon(float xPosPct, float yPosPct, float widthPct, float heightPct, Texture icon)
	{
		// Width is taken from the screen height and x is the icon's centre; on 1920x1080 with
		// xPosPct 50 and widthPct 10, the width is 108 and the left edge is 960 - 54 = 906.
		Graphics.DrawTexture(new Rect(
			Screen.width * xPosPct / 100 - (Screen.height * widthPct / 100 / 2), Screen.height * yPosPct / 100, Screen.height * widthPct / 100, Screen.height * heightPct / 100),
				icon);
	}

	public static void DrawButton(float xPosPct, float yPosPct, float widthPct, float heightPct, ButtonColor buttonColor, System.Action action, bool isPopUp = false)
	{

		GUIStyle gStyle;

		switch(buttonColor){
			case ButtonColor.green:
				gStyle = iGCM.GreenButton;
				break;
			case ButtonColor.blue:
				gStyle = iGCM.BlueButton;
				break;
			case ButtonColor.grey:
				gStyle = iGCM.GreyButton;
				break;
			// Any other color falls back to green.
			default:
				gStyle = iGCM.GreenButton;
				break;
		}

		if (GUI.Button(new Rect(Screen.width * xPosPct / 100, Screen.height * yPosPct / 100, Screen.width * widthPct / 100, Screen.height * heightPct / 100), string.Empty, gStyle))
		{
			// Runs the action only when no pop-up is open, or when the caller marks this button as
			// part of the pop-up itself.
			if (PopUpBuilder.pB.noPopUp || isPopUp)
			{
				action();
			}
		}
	}
}
