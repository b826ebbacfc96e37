/*
 * Tests the rules by calling Mission, Player, GameManager and AchievementHandler directly on the
 * scene's first avatar, with missions built in code. The screen is printed only to check the
 * pop-ups those calls raise, after a short wait.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Xunit;

// The game's rules: missions, levels and achievements, played on the scene's first avatar without logging in.
public class RuleTests
{
	/// <summary>
	/// Builds a mission with the given id and weight and a number of questions, each with one
	/// answer, which is correct.
	/// </summary>
	static Mission NewMission(int id, int weight, int questions)
	{
		Mission mission = new Mission(id, "Prøve " + id, "", 1, 100, weight);
		mission.Questions = new List<Question>();
		for (int i = 0; i < questions; i++)
			mission.Questions.Add(new Question(false, "Spørgsmål", 0, "Hjælp") { Answers = new List<Answer> { new Answer("Ja", true) } });
		return mission;
	}

	/// <summary>
	/// Gives the avatar fresh attributes and makes a built mission current with its answers reset.
	/// Tests can then call Advance directly without the screens.
	/// </summary>
	static Mission Start(Play play, int questions)
	{
		play.GM.player.SetAttributes();
		play.GM.player.CurrentMissionComplete = false;
		Mission mission = NewMission(1, 1, questions);
		play.GM.player.CurrentMission = mission;
		mission.ResetQuestions();
		return mission;
	}

	[Fact]
	public void DamageMovesTheEnemysHealthWithinItsBounds()
	{
		using (Play play = new Play())
		{
			Mission mission = Start(play, 10);
			Player player = play.GM.player;
			Enemy enemy = play.GM.enemy;
			// 101 is Level + 100 for the level-1 avatar.
			Assert.Equal(101, enemy.EnemyHealth);

			// A wrong answer against an enemy at full health cannot raise it above 101.
			mission.Advance(false);
			Assert.Equal(101, enemy.EnemyHealth);

			mission.Advance(true);
			// A right answer takes 43 + Strength − 1. Were Strength 10, that is 52, leaving 49.
			float hit = 101 - (43 + player.Strength - 1);
			Assert.Equal(hit, enemy.EnemyHealth);

			mission.Advance(false);
			// A wrong answer heals 10 + 1.25 − Agility. Were Agility 10, the heal is 1.25.
			Assert.Equal(hit + 10 + 1.25f - player.Agility, enemy.EnemyHealth);

			enemy.EnemyHealth = 1;
			// A hit below zero defeats the enemy. A new one comes in at full health, and the
			// defeat notice shows after a frame.
			mission.Advance(true);
			Assert.Equal(101, play.GM.enemy.EnemyHealth);
			play.Wait(0.1f);
			Assert.Contains("FJENDE BESEJRET", play.Screen);
		}
	}

	[Fact]
	public void AMissionIsCompleteFromSixtyPercentRightInEachPlay()
	{
		using (Play play = new Play())
		{
			Mission mission = Start(play, 5);
			// A streak of 4 before this mission makes its completion the fifth in a row.
			play.GM.player.achievementVals.currentMissionStreak = 4;
			// 3 right out of 5 is exactly 60 percent, enough to complete the mission.
			foreach (bool right in new[] { true, false, true, false, true })
				mission.Advance(right);
			Assert.True(play.GM.player.CurrentMissionComplete);
			Assert.Equal(1, play.GM.player.Level);
			Assert.Contains((int)AchievementType.FirstMission, play.GM.player.achievementIDs);
			Assert.Contains((int)AchievementType.FiveInARow, play.GM.player.achievementIDs);
			play.Wait(0.1f);
			Assert.Contains("MISSION FULDFØRT", play.Screen);

			// The same mission played again, reset as SelectNewMission does: only this play's answers count.
			play.GM.player.CurrentMissionComplete = false;
			mission.ResetQuestions();
			// 2 out of 5 is 40 percent. Because ResetQuestions cleared the counts, the earlier 3
			// right do not help.
			foreach (bool right in new[] { true, false, false, false, true })
				mission.Advance(right);
			Assert.False(play.GM.player.CurrentMissionComplete);
			play.Wait(0.1f);
			Assert.Contains("MISSION MISLYKKET", play.Screen);
		}
	}

	[Fact]
	public void LevelsComeAtTheXpThresholdsWithTheirTitles()
	{
		using (Play play = new Play())
		{
			Player player = play.GM.player;
			player.SetAttributes();
			player.Level = 2;
			// At 32 XP one AddXP stays below the threshold and the second crosses it, setting
			// levelUp.
			player.Experience = 32;
			player.AddXP();
			Assert.Equal(2, player.Level);
			Assert.False(player.levelUp);
			player.AddXP();
			Assert.Equal(3, player.Level);
			Assert.True(player.levelUp);
			// AddXP alone grants no mission achievement.
			Assert.DoesNotContain((int)AchievementType.FirstMission, player.achievementIDs);

			player.Level = 39;
			// With all attributes at 14, reaching level 40 raises one to 15 and brings its
			// achievement. The new title grants only AgentTitleFour, not the earlier title it
			// skipped.
			player.Experience = (int)player.nextLevelXp;
			player.Strength = player.Agility = player.Appearance = player.Brain = 14;
			player.AddXP();
			Assert.Equal(40, player.Level);
			Assert.Contains(player.achievementIDs, id => id == (int)AchievementType.Strength15 || id == (int)AchievementType.Agility15
				|| id == (int)AchievementType.Appearance15 || id == (int)AchievementType.Brains15);
			Assert.Equal("SUPERAGENT", player.AgentTitle);
			Assert.Contains((int)AchievementType.AgentTitleFour, player.achievementIDs);
			Assert.DoesNotContain((int)AchievementType.AgentTitleThree, player.achievementIDs);
		}
	}

	[Fact]
	public void ALevelUpIsShownOnceAfterTheMissionThatGaveIt()
	{
		using (Play play = new Play())
		{
			Start(play, 1);
			// Two missions, so SelectNewMission has another one to move to.
			play.GM.Missions = new List<Mission> { NewMission(1, 1, 1), NewMission(2, 1, 1) };
			play.GM.player.levelUp = true;
			play.GM.player.CurrentMissionComplete = true;
			// The first selection after a completed mission with levelUp set shows NYT NIVEAU. The
			// second shows nothing, because the flag was used up.
			play.GM.SelectNewMission();
			play.Wait(0.1f);
			Assert.Contains("NYT NIVEAU", play.Screen);
			play.Click("Ok");

			play.GM.player.CurrentMissionComplete = true;
			play.GM.SelectNewMission();
			play.Wait(0.1f);
			Assert.DoesNotContain("NYT NIVEAU", play.Screen);
		}
	}

	[Fact]
	public async Task NewMissionsAreChosenByWeightAndNeverTheSameTwice()
	{
		using (Play play = new Play())
		{
			Start(play, 1);
			// Weights of 8, 3 and 1 should make the first mission the most common and the third
			// rare but present over 300 picks. The array is indexed by mission id, 1 to 3.
			play.GM.Missions = new List<Mission> { NewMission(1, 8, 1), NewMission(2, 3, 1), NewMission(3, 1, 1) };
			play.GM.player.CurrentMission = play.GM.Missions[0];
			int[] chosen = new int[4];
			for (int i = 0; i < 300; i++)
			{
				Mission before = play.GM.player.CurrentMission;
				play.GM.SelectNewMission();
				Assert.NotSame(before, play.GM.player.CurrentMission);
				// The new enemy also differs from the one of the mission just left.
				Assert.NotSame(play.GM.Enemies.Find(e => e.Id == before.EnemyId), play.GM.enemy);
				chosen[play.GM.player.CurrentMission.Id]++;
			}
			Assert.True(chosen[1] > chosen[2] && chosen[2] > chosen[3] && chosen[3] > 0);

			// With only the current enemy left, no different enemy exists.
			play.GM.Enemies.RemoveAll(e => e != play.GM.enemy);
			// Running on a task with a five-second limit turns a selection that never ends into a
			// failure instead of a hang. The only enemy is then kept.
			Task select = Task.Run(play.GM.SelectNewMission);
			Assert.Same(select, await Task.WhenAny(select, Task.Delay(5000)));
			Assert.Same(play.GM.Enemies[0], play.GM.enemy);
		}
	}

	[Fact]
	public void AnAchievementIsKeptOnceAndAnnouncedOnlyWhenNotSilent()
	{
		using (Play play = new Play())
		{
			Player player = play.GM.player;
			player.SetAttributes();
			// A silent registration keeps the achievement but shows no notice.
			AchievementHandler.iAH.SilentRegisterAchievement(AchievementType.NameChange);
			play.Wait(0.1f);
			Assert.DoesNotContain("NY PRÆSTATION", play.Screen);

			AchievementHandler.iAH.RegisterAchievement(AchievementType.FirstEnemy);
			AchievementHandler.iAH.RegisterAchievement(AchievementType.FirstEnemy);
			AchievementHandler.iAH.RegisterAchievement(AchievementType.NameChange);
			// Only two ids are kept: repeating FirstEnemy, or NameChange after its silent
			// registration, adds none. The string form ends each id with a comma.
			Assert.Equal(new List<int> { 28, 0 }, player.achievementIDs);
			Assert.Equal("28,0,", player.achievementIDstring);
			play.Wait(0.1f);
			Assert.Contains("FØRSTE FJENDE", play.Screen);
			// The notice disappears once NoticeTime has passed.
			play.Wait(AchievementHandler.iAH.NoticeTime);
			Assert.DoesNotContain("NY PRÆSTATION", play.Screen);
		}
	}
}
