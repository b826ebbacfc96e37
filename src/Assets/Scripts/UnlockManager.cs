/*
 * Declares shared enums: button colors that GuiStyleContainer.DrawButton maps to styles, two
 * leagues, and the achievement kinds.
 */
using UnityEngine;

public enum ButtonColor { green, blue, grey };

public enum League { National, Local };

/// <summary>
/// Every member has an explicit number, so reordering or inserting members does not change existing
/// values, and new entries need a number that is not yet used.
/// </summary>
public enum AchievementType
{
    FirstEnemy = 0, TenEnemies = 1, SeventyFiveEnemies = 2, TwoFiftyEnemies = 3,
    FirstMission = 4, FiveMissions = 5, FiftyMissions = 6, OneFiftyMissions = 7,
    Strength15 = 8, Strength20 = 9, Strength35 = 10,
    Appearance15 = 11, Appearance20 = 12, Appearance35 = 13,
    Brains15 = 14, Brains20 = 15, Brains35 = 16,
    Agility15 = 17, Agility20 = 18, Agility35 = 19,
    AgentTitleOne = 20, AgentTitleTwo = 21, AgentTitleThree = 22, AgentTitleFour = 23,
    RankOneLib = 24, RankOneNational = 25,
    TenFails = 26, FiveInARow = 27, NameChange = 28, AgentChange = 29, 
    IAMNEEEEESTEEEEEEEEEEEA = 30,
    Points150 = 31, Points500 = 32, Points2500 = 33, Points9999 = 34,
    Binary = 35,
    UltimateQuestionStreak = 36
};
