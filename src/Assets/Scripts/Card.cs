/*
 * Holds the serializable data types for the quiz battle: enemies, answers, questions, missions and
 * high scores. Mission drives a battle by reading and writing shared state on GameManager.iGM: the
 * current enemy's health, the player's stats and streaks, and the question timer. Each call to
 * Advance records one answer and applies damage. It then ends the mission with a popup, swaps in a
 * new random enemy, or moves on to the next question. SetUp and RetrieveNewEnemy both set enemy
 * health to 100 plus the player's level, and EnemyDoesDamage clamps health to that same ceiling.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class Enemy
{
	// =========
	// VARIABLES
	// =========	
	public int Id;
	
	public Texture AvatarFullbody;
	/// <summary>
	/// Mission sets this to 100 plus the player's level, and each damage step keeps it at or above
	/// zero.
	/// </summary>
	public float EnemyHealth;
	
	// ===========
	// CONSTRUCTOR
	// ===========
	public Enemy(int id, Texture body)
	{
		Id 				= id;
		AvatarFullbody	= body;	
	}
}

[System.Serializable]
public class Answer
{
	// =========
	// VARIABLES
	// =========
	public string 	Name;
	public bool 	Correct;
	// ===========
	// CONSTRUCTOR
	// ===========
	public Answer(string name, bool correct)
	{
		Name	= name;
		Correct	= correct;
	}
}

[System.Serializable]
public class Question
{
	
	public QuestionType questionType;
	public enum QuestionType { MultipleChoice, Typable };
	// =========
	// VARIABLES
	// =========
	public string 		Name;
	public List<Answer> Answers;
	public bool			IsAnswered;
	public int 			Timer;
	public string		Hint; 			// Only used for typable questions
	public string		HelpText;
	public string		CorrectAnswer;	// Only used for typable questions
	// ===========
	// CONSTRUCTOR
	// ===========
	public Question(bool typeable, string question, int timer, string helpText)
	{
		if(typeable)
			questionType = QuestionType.Typable;
		else
			questionType = QuestionType.MultipleChoice;
		
		Name		= question;
		Timer		= timer;
		IsAnswered	= false;
		HelpText	= helpText;
	}	
	
	// ===========
	// CONSTRUCTOR
	// ===========
	public Question(bool typeable, string question, int timer, string hint, string helpText, string correctAnswer)
	{
		if(typeable)
			questionType = QuestionType.Typable;
		else
			questionType = QuestionType.MultipleChoice;
		
		Name		= question;
		Timer		= timer;
		IsAnswered	= false;
		Hint		= hint;
		HelpText	= helpText;
		// Stored lowercased; correctAnswer must not be null, because ToLower is called on it.
		CorrectAnswer	= correctAnswer.ToLower();
	}
}

[System.Serializable]
public class Mission
{
	// =========
	// VARIABLES
	// =========
	public int 			Id;
	public string 		ShortName;
	public string		FlavorText;
	
	public int			EnemyId;
	
	public List<Question>	Questions;
	
	// PROGRESS AND RESTART QUESTIONS
	public int			questionsAnswered;
	public List<Question>	FillerQuestions;
	
	// TO RESTART MISSION
	public float		EnemyHP;
	
	// RETRIEVED WHEN QUESTIONS ARE DEALT WITH
	public Question 	currentQuestion;
	public int			questionsAnsweredCorrectly;
	
	public int			Weight;
	
	// ===========
	// CONSTRUCTOR
	// ===========
	public Mission(int id, string shortName, string flavorText, int enemyId, int enemyHP, int weight )
	{
		Id				= id;
		ShortName		= shortName;
		FlavorText		= flavorText;
		EnemyId			= enemyId;
		EnemyHP			= enemyHP;
		Weight			= weight;
		// MAKE GENERAL QUESTION STUFF IN SETUP
		SetUp();
	}
	
	// ==========================
	// FUNCTIONS
	// ===============	
	// ----------------------------------
	// SET UP
	//
	public void SetUp()
	{
		// With the player at level 3, the enemy starts at 103.
		GameManager.iGM.enemy.EnemyHealth 	= 100 + GameManager.iGM.player.Level;
	}
	
	// ---------------------------------
	// ADVANCE
	//
	public void Advance(bool correctAnswer)
	{
		// Counted before the end check below, so after the last of N questions the count equals
		// Questions.Count.
		questionsAnswered++;
		
		if(correctAnswer)
		{			
			questionsAnsweredCorrectly++;
			GameManager.iGM.player.achievementVals.currentQuestionStreak++;
			PlayerDoesDamage();
		}
		else
		{
			EnemyDoesDamage();
			GameManager.iGM.player.achievementVals.currentQuestionStreak = 0;
		}
			
			
		
		// MISSION OVER	
		if(questionsAnswered == Questions.Count)
		{
			PopUp p;
			
			// WON
			if((float)questionsAnsweredCorrectly/Questions.Count >= 0.6f)
			{
				GameManager.iGM.player.CurrentMissionComplete = true;
				GameManager.iGM.player.AddXP();
				GameManager.iGM.player.AddPoints();
				p = new MissionCompletePopUp(
					Localization.Text("mission-complete-headline"),
					GameManager.iGM.player.Level*10 + GameManager.iGM.player.Appearance,
					GameManager.iGM.player.Level*5,
					GameManager.iGM.SelectNewMission
				);
				
				GameManager.iGM.player.achievementVals.currentEnemyStreak++;
				GameManager.iGM.player.achievementVals.currentMissionStreak++;
			}
			else
			{
				p = new MissionFailedPopUp(Localization.Text("mission-failed-headline"));
				GameManager.iGM.player.achievementVals.currentMissionStreak = 0;
				GameManager.iGM.player.achievementVals.currentEnemyStreak = 0;
			}
				
			PopUpBuilder.pB.Open(p);
		}
		
		// ENEMY FAULED AND NEW IS FETCHED
		else if(GameManager.iGM.enemy.EnemyHealth <= 0)
		{
			AchievementHandler.iAH.RegisterAchievement(AchievementType.FirstEnemy);
			EnemyDefeatedPopUp p = new EnemyDefeatedPopUp(
				Localization.Text("Battle-DefeatedEnemy-Title"),
				GameManager.iGM.player.Level * 5,
				GameManager.iGM.player.Level * 5,
				null);
			
			PopUpBuilder.pB.Open(p);
			GameManager.iGM.player.AddXP();
			// The new enemy is chosen before SetQuestion and ViewQuestions, so the next question
			// appears against it.
			RetrieveNewEnemy();
			SetQuestion();
			GameManager.iGM.ViewQuestions();
			GameManager.iGM.player.achievementVals.currentEnemyStreak++;
		}
		else
		{
			SetQuestion();
			GameManager.iGM.ViewQuestions();
		}
	}
	
	private void SetQuestion()
	{
		// Takes the question at the current progress index. The hint goes to the typable answer
		// menu only for typable questions, and the timer is rebuilt for every question.
		currentQuestion = Questions[questionsAnswered];
		
		// Set the hint for the typable answer field
		if (currentQuestion != null && currentQuestion.questionType == Question.QuestionType.Typable)
		{
			GameManager.iGM.missionTypableAnswerMenu.hint = currentQuestion.Hint;
		}
		
		SetTimer ();
		
	}
	
	// ---------------------
	// PLAYER DOES DAMAGE
	// 
	private void PlayerDoesDamage()
	{
		int lvl 				= GameManager.iGM.player.Level;
		// Example: Strength 10 at level 1 deals 52, so an enemy at 101 drops to 49, then to 0 on
		// the next correct answer, since the result is floored at zero.
		float damage 			= 
			43 +GameManager.iGM.player.Strength-lvl;
		GameManager.iGM.enemy.EnemyHealth -= damage;
			
		if(GameManager.iGM.enemy.EnemyHealth < 0)
				GameManager.iGM.enemy.EnemyHealth = 0;
	}
	
	// ---------------------
	// ENEMY DOES DAMAGE
	// 
	private void EnemyDoesDamage()
	{
		int lvl				= GameManager.iGM.player.Level;
		// Example: level 4 with Agility 11 gives 10 + 5 - 11 = 4. The sum is written back to enemy
		// health, clamped between 0 and level plus 100.
		float damage 		
			= 10 + 1.25f*lvl-GameManager.iGM.player.Agility;
		GameManager.iGM.enemy.EnemyHealth 
			= Mathf.Clamp(GameManager.iGM.enemy.EnemyHealth + damage, 0, lvl+100);
	}
	
	// ---------------------
	// RESET QUESTIONS
	//
	public void ResetQuestions()
	{
		questionsAnswered = 0;
		questionsAnsweredCorrectly = 0;
		
		// With no questions, currentQuestion and the timer are left as they were.
		if(Questions.Count > 0)
		{
			currentQuestion = Questions[questionsAnswered];
			SetTimer();			
		}
	}
	
	// HELPER FUNCTIONS
	private void SetTimer()
	{
		// A timer of zero or less means untimed and clears GameManager.iGM.timer. Otherwise, Brain
		// above 9 adds time and Brain below 9 removes it, so 30 with Brain 11 gives 32.
		if(currentQuestion.Timer > 0)
			GameManager.iGM.timer = new Timer(currentQuestion.Timer + (GameManager.iGM.player.Brain-9));
		else
			GameManager.iGM.timer = null;
	}
	
	// --------------------
	// RETRIEVE NEW ENEMY
	private void RetrieveNewEnemy()
	{
		// CHOOSE NEW RANDOM ENEMY
		GameManager.iGM.enemy 
			= GameManager.iGM.Enemies[UnityEngine.Random.Range(0, GameManager.iGM.Enemies.Count)];
		// Random.Range with ints excludes the upper bound, so any index in the list can be picked.
		// The chosen Enemy object from the shared list has its health reset to level plus 100.
		GameManager.iGM.enemy.EnemyHealth = GameManager.iGM.player.Level + 100;
	}
}

[System.Serializable]
public class HighScore
{
	// VARIABLES
	public int 		Score;
	public string 	Name;
	
	//CONSTRUCTOR
	public HighScore(int score, string name)
	{
		Score	= score;
		Name	= name;
	}
}
