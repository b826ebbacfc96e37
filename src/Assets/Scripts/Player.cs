/*
 * Models the player: avatar, stats, level, experience, score, current mission and earned
 * achievement ids. XP and score grow through AddXP and AddPoints, which Mission calls when a
 * mission is won or an enemy falls. Crossing a level threshold triggers LevelUp, which raises one
 * random stat by two. Many changes register achievements through AchievementHandler.iAH, including
 * the AchievementValues streak setters. Achievement ids travel as a comma-separated string,
 * written by BuildAchievementIDString and read back one frame late by SplitAchievementString.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[Serializable]
public class Player {

	// PLAYER ATTRIBUTES
	public int 		AvatarId;
	public string 	Name;
	public Texture 	AvatarHead;
	public Texture 	AvatarFullbody;
	public float 	MissionProgress;		// 0-1
	public int 		Level;
	public int 		Score;
	public int 		Experience;
	
	public Mission 	CurrentMission;
	public bool		CurrentMissionComplete;
	

	public int 		Strength;
	public int 		Agility;
	public int 		Appearance;
	public int 		Brain;

	public string	UniLoginUsername;
	public Library	library;
	public List<int> achievementIDs;
	public string achievementIDstring;
	
	public bool levelUp = false;
	public string LatestLevelledAttrib;
	
	public int 		currentMissionId;
	public int numMissions;
	
	// Achievements
	public AchievementValues achievementVals;

	/// <summary>
	/// Looks up avatar textures by index in GameManager.iGM.Players and the library by id. If no
	/// library matches, library stays null; if several match, the last one wins. Achievement ids
	/// are parsed by a coroutine on GameManager, so they are not registered until the end of the
	/// frame.
	/// </summary>
	public Player(string achievementsIds,int agility, int strength,int incurrentMissionId,string name, int level, string brugernavn, int appearance, int libraryId,int brain,int experience,int score,int avatar,string achievements)
	{
		AvatarHead			= GameManager.iGM.Players[avatar].AvatarHead;
		AvatarFullbody		= GameManager.iGM.Players[avatar].AvatarFullbody;
		AvatarId 			= avatar;
		Name				= name;
		Agility				= agility;
		Strength			= strength;
		Level				= level;
		UniLoginUsername	= brugernavn;
		Appearance			= appearance;

		foreach(Library l in GameManager.iGM.Libraries)
		{
			if(l.id == libraryId)
			{
				library = l;
			}
		}

		Brain = brain;
		Experience = experience;
		Score = score;
		CurrentMissionComplete = false;
		currentMissionId = incurrentMissionId;
		achievementVals = new AchievementValues();
		achievementIDs = new List<int>();
		achievementIDstring = string.Empty;
		GameManager.iGM.StartCoroutine(SplitAchievementString(achievements));
	}
	
	/// <summary>
	/// Stats stay at zero and Level at 0 until SetAttributes sets them.
	/// </summary>
	public Player(Texture head, Texture body)
	{
		AvatarHead		= head;
		AvatarFullbody	= body;
		MissionProgress	= 0;
		Level 			= 0;
		achievementVals = new AchievementValues();
	}
	
	public Player(Texture head, Texture body, string name)
	{
		AvatarHead		= head;
		AvatarFullbody	= body;
		MissionProgress	= 0;
		Level 			= 0;
		achievementVals = new AchievementValues();
		Name 			= name;
		
		// GO TO LIBRARY SELECTION LATER AND SET THE CURRENT MISSION THERE
	}
	
	// NEXT LEVEL PLAYER SHOULD HAVE GET 
	public float nextLevelXp
	{ 
		get
		{ 
			// Example: at level 4 the threshold is 4^1.5 × 15 = 120.
			return Mathf.Pow(Level, 1.5f)*15; 
		} 
	}
	
	public float prevLevelXp
	{ 
		get 
		{ 
			return Mathf.Pow(Level-1, 1.5f)*15; 
		} 
	}
	
	public string AgentTitle
	{
		get
		{
			// Ten levels per title: levels 0 to 9 get the first title, and 40 and above get the
			// fifth.
			if(Level	< 10)
				return Localization.Text("Agent-Title-1");
			else if	(Level < 20)
				return Localization.Text("Agent-Title-2");
			else if	(Level < 30)
				return Localization.Text("Agent-Title-3");
			else if	(Level < 40)
				return Localization.Text("Agent-Title-4");
			else
				return Localization.Text("Agent-Title-5");
		}
	}
	
	// ----------------------
	// SETUP CURRENT MISSION
	// based on library or
	// the mission
	public void SetupCurrentMission()
	{
		// Scans every mission, so if ids repeat, the last match wins.
		bool found = false;
		
		foreach (Mission mission in GameManager.iGM.Missions) 
		{
			if(mission.Id == currentMissionId)
			{
				CurrentMission = mission;
				found = true;
			}
		}
		
		if(!found)
		{
			// With no missions, CurrentMission is left unchanged, and the popup's button sends the
			// player back to library selection.
			if(GameManager.iGM.Missions.Count == 0)
			{
				Debug.LogError("No missions found for library");
				string[] buttons = {Localization.Text("no-missions-reselect")};
				PopUpBuilder.pB.Open(Localization.Text("no-missions-header"), Localization.Text("no-missions-text"), buttons, delegate{
					GameManager.iGM.CurrentMenuOnGUI = GameManager.iGM.selectLibraryMenu.OnGUI;
					GameManager.iGM.selectLibraryMenu.reselectLibrary = true;
				  });
			}
			else
			{
				// An unknown id, when missions are available, falls back to the first mission.
				CurrentMission = GameManager.iGM.Missions[0];
			}
		}
	}
	
	public void AdvanceMission()
	{
		// Ten calls take progress from 0 to about 1.
		MissionProgress += 0.1f;
	}
	
	public void SetAttributes()
	{
		// The upper bound of Next is exclusive, so each stat starts at 9, 10 or 11.
		System.Random rand = new System.Random();
		Level 		= 1;
		Experience 	= 0;
		Score		= 0;
		Strength 	= rand.Next(9, 12);
		Agility 	= rand.Next(9, 12);
		Appearance 	= rand.Next(9, 12);
		Brain 		= rand.Next(9, 12);
		achievementIDs = new List<int>();
	}
	
	public void LevelUp()
	{
		System.Random rand = new System.Random();
		
		// Picks one of four stats with equal chance. The chosen stat gains 2, and each threshold
		// it is at or above (15, 20, 35) registers its achievement again on every such level-up.
		switch(rand.Next(0, 4))
		{
			case 0: 
				LatestLevelledAttrib = Localization.Text("level-up-strength"); 
				Strength 	+= 2;
				
				if(Strength >= 15)
				{
					AchievementHandler.iAH.RegisterAchievement(AchievementType.Strength15);	
				}
				
				if(Strength >= 20)
				{
					AchievementHandler.iAH.RegisterAchievement(AchievementType.Strength20);	
				}
				
				if(Strength >= 35)
				{
					AchievementHandler.iAH.RegisterAchievement(AchievementType.Strength35);	
				}
				
			break;
			
			case 1: 
				LatestLevelledAttrib = Localization.Text("level-up-Agility"); 
				Agility 	+= 2;	
				
				if(Agility >= 15)
				{
					AchievementHandler.iAH.RegisterAchievement(AchievementType.Agility15);	
				}
				
				if(Agility >= 20)
				{
					AchievementHandler.iAH.RegisterAchievement(AchievementType.Agility20);	
				}
				
				if(Agility >= 35)
				{
					AchievementHandler.iAH.RegisterAchievement(AchievementType.Agility35);	
				}
				
			break;
			
			case 2: 
				LatestLevelledAttrib = Localization.Text("level-up-Appearance"); 
				Appearance 	+= 2;
				
				if(Appearance >= 15)
				{
					AchievementHandler.iAH.RegisterAchievement(AchievementType.Appearance15);	
				}
				
				if(Appearance >= 20)
				{
					AchievementHandler.iAH.RegisterAchievement(AchievementType.Appearance20);	
				}
				
				if(Appearance >= 35)
				{
					AchievementHandler.iAH.RegisterAchievement(AchievementType.Appearance35);	
				}
				
			break;
			
			case 3: 
				LatestLevelledAttrib = Localization.Text("level-up-Brains");	
				Brain 	  	+= 2;
				
				if(Brain >= 15)
				{
					AchievementHandler.iAH.RegisterAchievement(AchievementType.Brains15);	
				}
				
				if(Brain >= 20)
				{
					AchievementHandler.iAH.RegisterAchievement(AchievementType.Brains20);	
				}
				
				if(Brain >= 35)
				{
					AchievementHandler.iAH.RegisterAchievement(AchievementType.Brains35);	
				}
				
			break;
		}
		
		// Title achievements fire only when the level is exactly 10, 20, 30 or 40, matching the
		// title bands in AgentTitle.
		if(Level == 10)
		{
			AchievementHandler.iAH.RegisterAchievement(AchievementType.AgentTitleOne);				
		}
		else if(Level == 20)
		{
			AchievementHandler.iAH.RegisterAchievement(AchievementType.AgentTitleTwo);				
		}
		else if(Level == 30)
		{
			AchievementHandler.iAH.RegisterAchievement(AchievementType.AgentTitleThree);				
		}
		else if(Level == 40)
		{
			AchievementHandler.iAH.RegisterAchievement(AchievementType.AgentTitleFour);				
		}
	}
	
	public void AddXP()
	{
		// Example: at level 1 the threshold is 15, so XP goes 5, 10, 15, 20 and the fourth call
		// levels up. A single call raises at most one level.
		Experience	+= 5*Level;

		// Level up
		if(Experience > nextLevelXp)
		{
			Level ++;
			levelUp = true;
			LevelUp();
		}
		if(CurrentMissionComplete)
		{
			// numMissions counts every call made while CurrentMissionComplete is true; the first,
			// fifth and fiftieth register achievements.
			numMissions ++;
			if(numMissions == 1)
			{
				AchievementHandler.iAH.RegisterAchievement(AchievementType.FirstMission);	
			}
			else if(numMissions == 5)
			{
				AchievementHandler.iAH.RegisterAchievement(AchievementType.FiveMissions);	
			}
			else if(numMissions == 50)
			{
				AchievementHandler.iAH.RegisterAchievement(AchievementType.FiftyMissions);	
			}
		}
	}
	
	public void AddPoints()
	{
		// Same formula as the points shown on the mission complete popup; for example, level 2
		// with Appearance 11 adds 31.
		Score		+= (10*Level+Appearance);
		
		if(Score >= 150)
		{
			AchievementHandler.iAH.RegisterAchievement(AchievementType.Points150);	
		}
		if(Score >= 500)
		{
			AchievementHandler.iAH.RegisterAchievement(AchievementType.Points500);	
		}
		if(Score >= 2500)
		{
			AchievementHandler.iAH.RegisterAchievement(AchievementType.Points2500);	
		}
		if(Score >= 9999)
		{
			AchievementHandler.iAH.RegisterAchievement(AchievementType.Points9999);		
		}
	}


	public void DeleteData()
	{
		// Resets level, XP, score, stats and the achievement list; name, avatar and mission are
		// kept.
		SetAttributes();
	}

	private IEnumerator SplitAchievementString(string achievements)
	{	
		// Registration is held until the end of the frame.
		yield return new WaitForEndOfFrame();
		string[] substrings = achievements.Split(',');
		foreach (string s in substrings)
		{
			// Skips empty pieces, such as the one after the trailing comma that
			// BuildAchievementIDString writes; for example, "3,7," registers 3 and 7. int.Parse
			// throws on a non-numeric piece.
			if(s.Length > 0)
			{
				AchievementHandler.iAH.SilentRegisterAchievement((AchievementType)(int.Parse(s)));
			}
		}
	}

	public void BuildAchievementIDString()
	{
		// convert achievement ids in list to string
		achievementIDstring = string.Empty;
		foreach(int i in achievementIDs)
		{
			// Each id is followed by a comma, so [3, 7] gives "3,7," and an empty list gives an
			// empty string.
			achievementIDstring += i.ToString();
			achievementIDstring += ",";
		}
	}
}


[Serializable]
public class AchievementValues
{
	
	protected int 		_currentMissionStreak;
	protected int 		_currentEnemyStreak;
	protected int 		_currentQuestionStreak;
	protected int 		_missionFails;
	
	/// <summary>
	/// Goes through the property setters, so their achievement checks run; with zeros, none fire.
	/// </summary>
	public AchievementValues() : this(0,0,0){}
	
	public AchievementValues(int missionStreak, int enemyStreak, int questionStreak)
	{
		currentMissionStreak = missionStreak;
		currentEnemyStreak   = enemyStreak;
		currentQuestionStreak = questionStreak;
	}
	
	public int currentMissionStreak
	{
		get
		{ 
			return _currentMissionStreak;
		}
		set
		{
			_currentMissionStreak = value;
			// Registers on every set while the streak is 5 or more, not only when it first reaches
			// 5.
			if(_currentMissionStreak >= 5)
			{
				AchievementHandler.iAH.RegisterAchievement(AchievementType.FiveInARow);	
			}
		}
	}
	
	public int currentEnemyStreak
	{
		get
		{ 
			return _currentEnemyStreak;
		}
		set
		{
			_currentEnemyStreak = value;
		}
	}
	
	public int currentQuestionStreak
	{
		get
		{ 
			return _currentQuestionStreak;
		}
		set
		{
			_currentQuestionStreak = value;
			// Fires above 100, so the 101st correct answer in a row is the first to register.
			if(currentQuestionStreak > 100)
			{
				AchievementHandler.iAH.RegisterAchievement(AchievementType.UltimateQuestionStreak);	
			}
		}
	}
}
