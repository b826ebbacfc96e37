using UnityEngine;
using System;

[Serializable]
public class Achievement
{
	public AchievementType type;
	public string title;
	public string description;
	public Texture icon;

	public Achievement(AchievementType type, string title, string description, Texture icon)
	{
		this.type = type;
		this.title = title;
		this.description = description;
		this.icon = icon;
	}
}
