/*
 * Plays missions through the screens as anna01, using Play.StartMission to pick a mission that
 * suits the test and Play.Answer to answer and wait out the battle. The tests follow the
 * GameManager's current mission, question and enemy while the screen text confirms what the user
 * sees. They cover giving up a mission, the hint and countdown, multiple-choice and typed answers,
 * timeouts, completed and failed missions, defeated enemies and achievements. Anna starts at level
 * 2 with 120 points, which several checks build on.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MissionTests
{
	[Fact]
	public void TheMissionScreenShowsTheMissionAndANewMissionIsAskedFor()
	{
		using (Play play = new Play())
		{
			play.Login("anna01", "bog123");
			play.Click("MISSION");
			Mission mission = play.GM.player.CurrentMission;
			Assert.Contains(mission.ShortName.ToUpper(), play.Screen);
			Assert.Contains(mission.FlavorText, play.Screen);
			Assert.Contains("<agent2-body", play.Screen);
			Assert.Contains("<enemy" + mission.EnemyId, play.Screen);

			// NY MISSION first asks for confirmation. NEJ keeps the very same mission object.
			play.Click("NY MISSION");
			Assert.Contains("VIL DU OPGIVE DENNE MISSION", play.Screen);
			play.Click("NEJ");
			Assert.Same(mission, play.GM.player.CurrentMission);

			play.Click("NY MISSION");
			// JA replaces the mission and returns to the main menu.
			play.Click("JA");
			Assert.NotEqual(mission.Id, play.GM.player.CurrentMission.Id);
			Assert.Contains("[2] button PROFIL", play.Screen);
		}
	}

	[Fact]
	public void TheQuestionItsHintAndTheCountdown()
	{
		using (Play play = new Play())
		{
			// Only a first question with a timer prints a countdown, so the mission is chosen for
			// that.
			play.StartMission(m => m.Questions[0].Timer > 0);
			Assert.Contains("SPØRGSMÅL 1", play.Screen);
			Assert.Contains(play.Current.Name, play.Screen);
			// The countdown is printed as m:ss on its own line. Both readings share the 0:dd form,
			// so an ordinal comparison orders them by seconds: 0:27 is less than 0:29.
			string countdown = Regex.Match(play.Screen, @"(?m)^0:\d\d$").Value;
			play.Wait(2);
			Assert.True(string.CompareOrdinal(Regex.Match(play.Screen, @"(?m)^0:\d\d$").Value, countdown) < 0);

			play.Click("(hintButton)");
			Assert.Contains("HJÆLP", play.Screen);
			Assert.Contains(play.Current.HelpText, play.Screen);
			play.Click("OK");
			Assert.DoesNotContain("HJÆLP", play.Screen);
		}
	}

	[Fact]
	public void RightAndWrongMultipleChoiceAnswersPlayTheBattle()
	{
		using (Play play = new Play())
		{
			play.StartMission(m => m.Questions[0].questionType == Question.QuestionType.MultipleChoice);
			float health = play.GM.enemy.EnemyHealth;
			play.Click("(viewanswersButton)");
			// The answer button is named by its letter and a dot. A correct answer at index 2
			// gives "C.".
			play.Click((char)('A' + play.Current.Answers.FindIndex(a => a.Correct)) + ".");
			// A right answer prints a hit starting at 333.
			Assert.Contains("<hit 333,", play.Screen);
			play.Wait(play.GM.BattleTimeLength);
			Assert.True(play.GM.enemy.EnemyHealth < health);
			Assert.Contains("SPØRGSMÅL 2", play.Screen);
			Assert.DoesNotContain("<hit", play.Screen);

			// Typable questions are answered wrong until a multiple-choice question comes up. The
			// count taken afterwards gives the next question's number.
			while (play.Current.questionType == Question.QuestionType.Typable)
				play.Answer(false);
			health = play.GM.enemy.EnemyHealth;
			int answered = play.GM.player.CurrentMission.questionsAnswered;
			play.Click("(viewanswersButton)");
			play.Click((char)('A' + play.Current.Answers.FindIndex(a => !a.Correct)) + ".");
			// A wrong answer prints a hit starting at 6 and leaves the enemy healthier.
			Assert.Contains("<hit 6,", play.Screen);
			play.Wait(play.GM.BattleTimeLength);
			Assert.True(play.GM.enemy.EnemyHealth > health);
			// The questions answered before this one, plus this one, plus one gives the next
			// question's number.
			Assert.Contains("SPØRGSMÅL " + (answered + 2), play.Screen);
		}
	}

	[Fact]
	public void ATypedAnswerIsCheckedWithoutCaseAndAnEmptyOneIsNotSent()
	{
		using (Play play = new Play())
		{
			// Multiple-choice questions are skipped with wrong answers to reach a typed one, so
			// only the typed answer below can be right.
			play.StartMission(m => true);
			while (play.Current.questionType == Question.QuestionType.MultipleChoice)
				play.Answer(false);
			Mission mission = play.GM.player.CurrentMission;
			int answered = mission.questionsAnswered;

			play.Click("(viewanswersButton)");
			Assert.Contains("Indtast svar", play.Screen);
			// SEND with an empty field neither counts the question nor starts a battle.
			play.Click("SEND");
			play.Wait(play.GM.BattleTimeLength);
			Assert.Equal(answered, mission.questionsAnswered);
			Assert.DoesNotContain("<hit", play.Screen);

			// The correct answer typed in upper case is still accepted, since the check ignores
			// case.
			play.Type("textarea", play.Current.CorrectAnswer.ToUpper());
			play.Click("SEND");
			play.Wait(play.GM.BattleTimeLength);
			Assert.Equal(answered + 1, mission.questionsAnswered);
			Assert.Equal(1, mission.questionsAnsweredCorrectly);
		}
	}

	[Fact]
	public void ACountdownThatRunsOutIsAWrongAnswer()
	{
		using (Play play = new Play())
		{
			play.StartMission(m => m.Questions[0].Timer > 0);
			// The allowed time is Timer plus Brain minus 9 seconds. With Anna's Brain of 10 that
			// is Timer + 1, and the extra half second lets it run out.
			play.Wait(play.Current.Timer + play.GM.player.Brain - 9 + 0.5f);
			Assert.Contains("<hit 6,", play.Screen);
			play.Wait(play.GM.BattleTimeLength);
			Assert.Equal(1, play.GM.player.CurrentMission.questionsAnswered);
			Assert.Equal(0, play.GM.player.CurrentMission.questionsAnsweredCorrectly);
			Assert.Contains("SPØRGSMÅL 2", play.Screen);
		}
	}

	[Fact]
	public void ACompletedMissionGivesXpPointsAndLevelAndIsSaved()
	{
		using (Play play = new Play())
		{
			play.StartMission(m => true);
			Mission mission = play.GM.player.CurrentMission;
			for (int i = 0; i < mission.Questions.Count; i++)
			{
				// An enemy that falls mid-mission puts up FJENDE BESEJRET, which is dismissed so
				// the next answer can reach the question screen.
				play.Answer(true);
				if (play.Screen.Contains("FJENDE BESEJRET"))
					play.Click("Ok");
			}
			Assert.Contains("MISSION FULDFØRT", play.Screen);
			Assert.Contains("ERFARING", play.Screen);
			Assert.Contains("POINT", play.Screen);
			// After the result screen, the level-up screen follows and names the attribute that
			// was raised.
			play.Click("Ok");
			Assert.Contains("NYT NIVEAU", play.Screen);
			Assert.Contains(play.GM.player.LatestLevelledAttrib, play.Screen);
			play.Click("Ok");
			Assert.NotEqual(mission.Id, play.GM.player.CurrentMission.Id);
			int level = play.GM.player.Level;
			int score = play.GM.player.Score;
			// Anna starts at level 2 with 120 points, so both have grown.
			Assert.True(level > 2 && score > 120);

			play.Click("PROFIL");
			play.Click("LOG UD");
			// Logging out and in again reads the values back from the server, proving they were
			// saved.
			play.Login("anna01", "bog123");
			Assert.Contains("NIVEAU " + level, play.Screen);
			Assert.Equal(score, play.GM.player.Score);
		}
	}

	[Fact]
	public void AFailedMissionIsFollowedByANewMission()
	{
		using (Play play = new Play())
		{
			play.StartMission(m => true);
			Mission mission = play.GM.player.CurrentMission;
			for (int i = 0; i < mission.Questions.Count; i++)
				play.Answer(false);
			Assert.Contains("MISSION MISLYKKET", play.Screen);
			play.Click("Ok");
			Assert.NotEqual(mission.Id, play.GM.player.CurrentMission.Id);
			Assert.Equal(120, play.GM.player.Score);
			Assert.Contains("[2] button PROFIL", play.Screen);
		}
	}

	[Fact]
	public void AnEnemyDefeatedInAMissionGivesXpAndANewEnemy()
	{
		using (Play play = new Play())
		{
			play.StartMission(m => true);
			int experience = play.GM.player.Experience;
			// Two right answers defeat the first enemy.
			play.Answer(true);
			play.Answer(true);
			Assert.Contains("FJENDE BESEJRET", play.Screen);
			Assert.Contains("+10", play.Screen);
			Assert.Equal(experience + 10, play.GM.player.Experience);
			// The replacement enemy starts with Level + 100 health, 102 for Anna at level 2.
			Assert.Equal(play.GM.player.Level + 100, play.GM.enemy.EnemyHealth);
			play.Click("Ok");
			Assert.Contains("SPØRGSMÅL 3", play.Screen);
		}
	}

	[Fact]
	public void AnAchievementIsAnnouncedKeptOnTheServerAndListed()
	{
		using (Play play = new Play())
		{
			play.StartMission(m => true);
			play.Answer(true);
			play.Answer(true);
			Assert.Contains("NY PRÆSTATION", play.Screen);
			Assert.Contains("FØRSTE FJENDE", play.Screen);
			play.Click("Ok");
			// The remaining questions are answered wrong to reach the mission's result screen.
			for (int i = 2; i < play.GM.player.CurrentMission.Questions.Count; i++)
				play.Answer(false);
			play.Click("Ok");
			// The server keeps the ids as a comma-terminated string: Anna's seeded 4, then the id
			// added for the first enemy.
			Assert.Equal("4,0,", play.ServerPlayer(1).GetProperty("achievements").GetString());

			play.Click("LIGA");
			play.Click("PRÆSTATIONER");
			Assert.Contains("FØRSTE FJENDE", play.Screen);
			Assert.Contains("BESEJR DIN FØRSTE FJENDE", play.Screen);
		}
	}
}
