// The start does Unity's part: the scene (its GameObjects and their inspector values), the frames, the input,
// and the screen printed as text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class GameScene
{
	// The scene, as Unity's scene file holds it; the textures are blank placeholders for the art.
	public static GameManager Build(string serverUrl)
	{
		DjangoHandler.Url = serverUrl;
		UniLoginHandler.Url = serverUrl + "unilogin/";

		Host.Add<FontManager>("FontManager");
		Localization localization = Host.Add<Localization>("Localization");
		localization.xml = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Localization.xml")));
		PopUpBuilder popUpBuilder = Host.Add<PopUpBuilder>("PopUpBuilder");
		popUpBuilder.enabled = false;	// GameManager draws the pop-ups itself
		GuiStyleContainer styles = Host.Add<GuiStyleContainer>("GuiStyleContainer");
		foreach (FieldInfo field in typeof(GuiStyleContainer).GetFields())
			if (field.FieldType == typeof(GUIStyle))
				((GUIStyle)field.GetValue(styles)).name = field.Name;
		Host.Add<InputHandler>("InputHandler");

		GameManager gameManager = Host.Add<GameManager>("GameManager");
		gameManager.popUpBuilder = popUpBuilder;
		gameManager.achievementMenu.ach = Host.Add<AchievementHandler>("AchievementHandler");
		for (int i = 1; i <= 3; i++)
			gameManager.Players.Add(new Player(Blank("agent" + i + "-head"), Blank("agent" + i + "-body")));
		gameManager.Enemies.Add(new Enemy(1, Blank("enemy1")));
		gameManager.Enemies.Add(new Enemy(2, Blank("enemy2")));
		gameManager.battleSystem.HitTexture = Blank("hit");
		gameManager.loginMenu.UniLoginTexture = Blank("UniLogin");
		gameManager.mainMenu.ProgressBar = Blank("xp-bar");
		gameManager.missionQuestionMenu.ProgressBar = Blank("enemy-damage-bar");
		gameManager.missionAnswerMenu.ProgressBar = Blank("enemy-damage-bar");
		gameManager.missionTypableAnswerMenu.ProgressBar = Blank("enemy-damage-bar");
		return gameManager;
	}

	static Texture Blank(string name)
	{
		return new Texture2D { name = name };
	}

	// A finger drag from one point to another over a few frames, in the screen's GUI pixels (y down).
	public static void Drag(float x1, float y1, float x2, float y2)
	{
		FingerGestures.BeginDrag(new Vector2(x1, Screen.height - y1));
		Host.Frame();
		for (int i = 1; i <= 5; i++)
		{
			FingerGestures.MoveDrag(new Vector2(x1 + (x2 - x1) * i / 5, Screen.height - (y1 + (y2 - y1) * i / 5)));
			Host.Frame();
		}
		FingerGestures.EndDrag();
	}

	// The last frame in draw order: labels, textures and numbered controls. A label or texture is printed with
	// the control drawn just before or after it, when it and all drawn between them lie inside that control.
	public static string Print()
	{
		List<GUIItem> items = Host.Drawn;
		Dictionary<GUIItem, GUIItem> owner = new Dictionary<GUIItem, GUIItem>();
		for (int i = 0; i < items.Count; i++)
		{
			if (items[i].Number >= 0 || items[i].Layout || (items[i].Kind == "label" && string.IsNullOrWhiteSpace(items[i].Text)))
				continue;
			foreach (int c in new[] { items.FindLastIndex(i, i + 1, x => x.Number >= 0), items.FindIndex(i, x => x.Number >= 0) })
				if (c >= 0 && items.GetRange(Math.Min(c + 1, i), Math.Abs(c - i)).TrueForAll(x => Inside(x, items[c])))
					owner[items[i]] = items[c];
		}

		StringBuilder screen = new StringBuilder("--- " + Time.time.ToString("0.0") + " s ---\n");
		foreach (GUIItem item in items)
		{
			if (owner.ContainsKey(item))
				continue;
			if (item.Number >= 0)
			{
				StringBuilder line = new StringBuilder("[" + item.Number + "] " + item.Kind);
				if (item.Kind != "button")
					line.Append(" \"" + (item.Kind == "password" ? new string('*', item.Text.Length) : item.Text) + "\"");
				else if (!string.IsNullOrWhiteSpace(item.Text))
					line.Append(" " + item.Text);
				int length = line.Length;
				foreach (KeyValuePair<GUIItem, GUIItem> caption in owner)
					if (caption.Value == item)
						line.Append(" " + Describe(caption.Key));
				if (line.Length == length && item.Style != string.Empty)
					line.Append(" (" + item.Style + ")");
				screen.AppendLine(line.ToString());
			}
			else if (item.Kind == "texture" || !string.IsNullOrWhiteSpace(item.Text))
			{
				screen.AppendLine(Describe(item));
			}
		}
		return screen.ToString();
	}

	static bool Inside(GUIItem item, GUIItem control)
	{
		return !control.Layout && !item.Layout && control.Rect.Contains(item.Rect.center) && item.Rect.height <= control.Rect.height * 1.5f;
	}

	static string Describe(GUIItem item)
	{
		if (item.Kind == "texture")
			return string.Format("<{0} {1:0},{2:0} {3:0}x{4:0}>", item.Text, item.Rect.x, item.Rect.y, item.Rect.width, item.Rect.height);
		return item.Text;
	}
}
