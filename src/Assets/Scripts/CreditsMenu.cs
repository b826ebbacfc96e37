using UnityEngine;
using System;

//the credits, scrolled by dragging, with the way back to the login screen
[Serializable]
public class CreditsMenu
{
	private float scroll;

	public void OnEnable()
	{
		scroll = 0;
		FingerGestures.OnFingerDragMove += FingerGestures_OnFingerDragMove;
	}

	public void OnDisable()
	{
		FingerGestures.OnFingerDragMove -= FingerGestures_OnFingerDragMove;
	}

	public void OnGUI()
	{
		Graphics.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), GuiStyleContainer.iGCM.pixelBorder, 7, 7, 7, 7);
		GuiStyleContainer.DrawGradedBox(1, 1, 97, 10.5f, false);
		GuiStyleContainer.DrawTitle("Credits-Title");

		if (GUI.Button(new Rect(Screen.width * 0.71f, Screen.height * 0.01f, Screen.width * 0.28f, Screen.height * 0.105f), string.Empty, GuiStyleContainer.iGCM.backButton))
		{
			GameManager.iGM.LeaveCredits();
		}

		GuiStyleContainer.DrawGradedBox(1, 12, 97, 87, true);

		//only the lines that fit in the box are drawn, from the line scrolled to
		string[] lines = Localization.Text("credits-text").Split('\n');
		float lineHeight = Screen.height * 0.05f;
		int visible = Mathf.FloorToInt(Screen.height * 0.84f / lineHeight);
		scroll = Mathf.Clamp(scroll, 0, Mathf.Clamp(lines.Length - visible, 0, lines.Length) * lineHeight);
		int first = Mathf.FloorToInt(scroll / lineHeight);

		for (int i = first; i < lines.Length && i < first + visible; i++)
		{
			GUI.Label(new Rect(Screen.width * 0.05f, Screen.height * 0.13f + (i - first) * lineHeight, Screen.width * 0.9f, lineHeight), lines[i].Trim(), FontManager.iFM.SmallFont_Centered_White);
		}
	}

	//dragging up shows the lines further down
	private void FingerGestures_OnFingerDragMove(int fingerIndex, Vector2 fingerPos, Vector2 delta)
	{
		if (GameManager.iGM.CurrentMenuOnGUI == GameManager.iGM.creditsMenu.OnGUI)
		{
			scroll += delta.y;
		}
	}
}
