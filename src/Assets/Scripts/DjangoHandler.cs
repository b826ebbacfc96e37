using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using JsonFx.Json;

//the web requests to the game's Django server: the player, libraries, missions, questions, enemies and the league
public static class DjangoHandler
{
	/// <summary>
	/// Paths are appended straight after this value, so it has to end with a slash. GameScene.Build
	/// overwrites it before any request.
	/// </summary>
	public static string Url = "http://127.0.0.1:8000/";

	public static bool UserRegistered;
	/// <summary>
	/// This stays 0 until CheckUsername or CreatePlayer sets it, and it goes into the player
	/// addresses as it is.
	/// </summary>
	public static int DjangoPlayerId;

	//sees whether the UniLogin user has a player on the server
	public static IEnumerator CheckUsername(string uniLoginName)
	{
		// The name is escaped so that spaces or & in it can't break the query string.
		WWW www = new WWW(Url + "players/check/?unilogin=" + WWW.EscapeURL(uniLoginName));
		yield return www;
		if (Failed(www))
			yield break;

		PlayerData data = JsonReader.Deserialize<PlayerData>(www.text);
		// An id of 0 in the answer means the server has no player for this user. A failed request
		// leaves both statics as they were.
		UserRegistered = data.id != 0;
		DjangoPlayerId = data.id;
	}

	//creates the local user for the UniLogin user on the server
	public static IEnumerator SetupUniloginLicense(string uniLoginName)
	{
		WWWForm form = new WWWForm();
		form.AddField("unilogin", uniLoginName);
		WWW www = new WWW(Url + "users/", form);
		yield return www;
		// The result is only logged, and the coroutine ends the same way whether the request
		// worked or not.
		Failed(www);
	}

	//downloads the enemies' images; an enemy the game doesn't have yet is added
	public static IEnumerator DownloadOrUpdateAvatars()
	{
		WWW www = new WWW(Url + "enemies/");
		yield return www;
		if (Failed(www))
			yield break;

		// The images are fetched one at a time, each one waited for before the next. A failed
		// image skips only that enemy.
		foreach (EnemyData data in JsonReader.Deserialize<List<EnemyData>>(www.text))
		{
			// The image field is a path on the same server, appended to Url.
			WWW image = new WWW(Url + data.image);
			yield return image;
			if (Failed(image))
				continue;

			// Enemies are matched by Id. A known enemy gets the new texture, and an unknown id is
			// added as a new enemy.
			Enemy enemy = GameManager.iGM.Enemies.Find(e => e.Id == data.id);
			if (enemy == null)
				GameManager.iGM.Enemies.Add(new Enemy(data.id, image.texture));
			else
				enemy.AvatarFullbody = image.texture;
		}
	}

	public static IEnumerator GetLibraries()
	{
		WWW www = new WWW(Url + "libraries/");
		yield return www;
		if (Failed(www))
			yield break;

		// The whole list is replaced by the server's list.
		GameManager.iGM.Libraries = JsonReader.Deserialize<List<Library>>(www.text);
	}

	public static IEnumerator GetRegisteredPlayerDetails()
	{
		WWW www = new WWW(Url + "players/" + DjangoPlayerId + "/");
		yield return www;
		if (Failed(www))
			yield break;

		PlayerData p = JsonReader.Deserialize<PlayerData>(www.text);
		// Replaces the current player object with one made from the server's record.
		GameManager.iGM.player = new Player(p.achievements, p.agility, p.strength, p.mission, p.name, p.level, p.unilogin, p.appearance,
			p.library, p.brain, p.experience, p.score, p.avatar, p.achievements);
	}

	//gets the library's missions and sets up the player's current mission
	public static IEnumerator GetMissionForLibrary(int libraryId)
	{
		WWW www = new WWW(Url + "libraries/" + libraryId + "/missions/");
		yield return www;
		if (Failed(www))
			yield break;

		// The new list replaces the old one only after a successful request, so a failure keeps
		// the earlier missions.
		GameManager.iGM.Missions = new List<Mission>();
		foreach (MissionData m in JsonReader.Deserialize<List<MissionData>>(www.text))
		{
			GameManager.iGM.Missions.Add(new Mission(m.id, m.name, m.flavor, m.enemy, m.enemyHP, m.weight));
		}
		// This runs after the list is full, so the player's current mission can be looked up among
		// the new missions.
		GameManager.iGM.player.SetupCurrentMission();
	}

	public static IEnumerator GetQuestionsForAllMissions()
	{
		// There is one request per mission. A failure logs, leaves that mission's questions as
		// they were and goes on to the next mission.
		foreach (Mission mission in GameManager.iGM.Missions)
		{
			WWW www = new WWW(Url + "missions/" + mission.Id + "/questions/");
			yield return www;
			if (Failed(www))
				continue;

			mission.Questions = new List<Question>();
			foreach (QuestionData q in JsonReader.Deserialize<List<QuestionData>>(www.text))
			{
				// A typeable question takes its hint and correct text directly, while any other
				// question builds its Answers from the answers list.
				if (q.typeable)
				{
					mission.Questions.Add(new Question(true, q.question, q.timer, q.hint, q.help, q.correct));
				}
				else
				{
					Question question = new Question(false, q.question, q.timer, q.help);
					question.Answers = q.answers.ConvertAll(a => new Answer(a.text, a.correct));
					mission.Questions.Add(question);
				}
			}
		}
	}

	//creates the player on the server, then gets its missions and questions and starts a mission
	public static IEnumerator CreatePlayer(string uniLoginName, int avatarId, string name, int libraryId)
	{
		WWWForm form = new WWWForm();
		form.AddField("unilogin", uniLoginName);
		form.AddField("avatar", avatarId);
		form.AddField("name", name);
		form.AddField("library", libraryId);
		WWW www = new WWW(Url + "players/", form);
		yield return www;
		if (Failed(www))
			yield break;

		// The id comes from the server's answer to the creation.
		DjangoPlayerId = JsonReader.Deserialize<PlayerData>(www.text).id;
		UserRegistered = true;

		// Yielding on the started coroutine waits until it ends, so the questions are asked for
		// only once Missions holds this library's missions.
		yield return GameManager.iGM.StartCoroutine(GetMissionForLibrary(libraryId));
		yield return GameManager.iGM.StartCoroutine(GetQuestionsForAllMissions());

		// A library with no missions leaves no mission selected.
		if (GameManager.iGM.Missions.Count != 0)
			GameManager.iGM.SelectNewMission();
	}

	public static IEnumerator SavePlayerProgress()
	{
		Player player = GameManager.iGM.player;
		// Rebuilt first, so the form carries the achievement list as it is now.
		player.BuildAchievementIDString();
		WWWForm form = new WWWForm();
		form.AddField("avatar", player.AvatarId);
		form.AddField("name", player.Name);
		form.AddField("level", player.Level);
		form.AddField("experience", player.Experience);
		form.AddField("score", player.Score);
		form.AddField("strength", player.Strength);
		form.AddField("agility", player.Agility);
		form.AddField("appearance", player.Appearance);
		form.AddField("brain", player.Brain);
		// This needs player.library to be set.
		form.AddField("library", player.library.id);
		// Sends the loaded mission's id when there is one, and otherwise the id the player has
		// stored.
		form.AddField("mission", player.CurrentMission != null ? player.CurrentMission.Id : player.currentMissionId);
		form.AddField("achievements", player.achievementIDstring);
		WWW www = new WWW(Url + "players/" + DjangoPlayerId + "/", form);
		yield return www;
		Failed(www);
	}

	//stores the player's new library, then gets its missions and questions
	public static IEnumerator ReselectLibrary(int libraryId)
	{
		WWWForm form = new WWWForm();
		form.AddField("library", libraryId);
		WWW www = new WWW(Url + "players/" + DjangoPlayerId + "/library/", form);
		yield return www;
		if (Failed(www))
			yield break;

		// Reached only when the server has stored the new library.
		yield return GameManager.iGM.StartCoroutine(GetMissionForLibrary(libraryId));
		yield return GameManager.iGM.StartCoroutine(GetQuestionsForAllMissions());
	}

	//the top of the library's league and of the national league, and the player's rank in each
	public static IEnumerator GetHighscores()
	{
		WWW www = new WWW(Url + "highscores/" + DjangoPlayerId + "/");
		yield return www;
		if (Failed(www))
			yield break;

		HighScoreData data = JsonReader.Deserialize<HighScoreData>(www.text);
		// Both league lists are replaced, each entry mapped to a HighScore of score and name.
		GameManager.iGM.LocalHighScore = data.local.ConvertAll(s => new HighScore(s.score, s.name));
		GameManager.iGM.NationalHighScore = data.national.ConvertAll(s => new HighScore(s.score, s.name));
		GameManager.iGM.PlayerRankingLocal = data.localRank;
		GameManager.iGM.PlayerRankingNational = data.nationalRank;
	}

	private static bool Failed(WWW www)
	{
		// A null error counts as success. Otherwise the error is logged and true tells the caller
		// to stop or skip.
		if (www.error == null)
			return false;
		Debug.LogError("Server request failed: " + www.error);
		return true;
	}

	/// <summary>
	/// The field names must match the server's JSON keys, since the reader fills the fields by
	/// name.
	/// </summary>
	private class PlayerData
	{
		public int id, avatar, level, experience, score, strength, agility, appearance, brain, library, mission;
		public string unilogin, name, achievements;
	}

	private class EnemyData
	{
		public int id;
		public string image;
	}

	private class MissionData
	{
		public int id, enemy, enemyHP, weight;
		public string name, flavor;
	}

	/// <summary>
	/// The answers list is read only when typeable is false, and hint and correct only when it is
	/// true.
	/// </summary>
	private class QuestionData
	{
		public bool typeable;
		public int timer;
		public string question, hint, help, correct;
		public List<AnswerData> answers;
	}

	private class AnswerData
	{
		public string text;
		public bool correct;
	}

	private class HighScoreData
	{
		public List<ScoreData> local, national;
		public int localRank, nationalRank;
	}

	private class ScoreData
	{
		public string name;
		public int score;
	}
}
