/*
 * A serializable record of one achievement's title, description and icon, as
 * AchievementHandler.getAchievement builds it.
 */
using UnityEngine;
using System;

[Serializable]
public class Achievement
{
	public string title;
	public string description;
	public Texture icon;

	public Achievement(string title, string description, Texture icon)
	{
		this.title = title;
		this.description = description;
		this.icon = icon;
	}
}
