// The in-memory store of the server stand-in, seeded from seed.json: UniLogin users, local users, libraries,
// enemies, missions with their questions, and players with their progress; it computes the league tables.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace DjangoServer
{
	public class UniLoginUser
	{
		public string Username { get; set; }
		public string Password { get; set; }
	}

	public class Library
	{
		public int Id { get; set; }
		public string Name { get; set; }
	}

	public class Enemy
	{
		public int Id { get; set; }
		public string Image { get; set; }
	}

	public class Answer
	{
		public string Text { get; set; }
		public bool Correct { get; set; }
	}

	public class Question
	{
		public bool Typeable { get; set; }
		[JsonPropertyName("question")]
		public string Text { get; set; }
		public int Timer { get; set; }
		public string Hint { get; set; }
		public string Help { get; set; }
		public string Correct { get; set; }
		public List<Answer> Answers { get; set; }
	}

	public class Mission
	{
		public int Id { get; set; }
		public int Library { get; set; }
		public string Name { get; set; }
		public string Flavor { get; set; }
		public int Enemy { get; set; }
		public int EnemyHP { get; set; }
		public int Weight { get; set; }
		public List<Question> Questions { get; set; }
	}

	public class Player
	{
		public int Id { get; set; }
		public string Unilogin { get; set; }
		public string Name { get; set; }
		public int Avatar { get; set; }
		public int Level { get; set; } = 1;
		public int Experience { get; set; }
		public int Score { get; set; }
		public int Strength { get; set; } = 10;
		public int Agility { get; set; } = 10;
		public int Appearance { get; set; } = 10;
		public int Brain { get; set; } = 10;
		public int Library { get; set; }
		public int Mission { get; set; }
		public string Achievements { get; set; } = string.Empty;
	}

	public class Store
	{
		public static readonly JsonSerializerOptions Json = new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase };

		public List<UniLoginUser> UniloginUsers { get; set; }
		public List<Library> Libraries { get; set; }
		public List<Enemy> Enemies { get; set; }
		public List<Mission> Missions { get; set; }
		public List<Player> Players { get; set; }

		// The server's own users, one for each UniLogin name that has signed in.
		public HashSet<string> LocalUsers = new HashSet<string>();

		public static Store Load(string seedFile)
		{
			Store store = JsonSerializer.Deserialize<Store>(File.ReadAllText(seedFile), Json);
			foreach (Player player in store.Players)
				store.LocalUsers.Add(player.Unilogin);
			return store;
		}

		public bool Login(string user, string password)
		{
			return UniloginUsers.Exists(u => u.Username == user && u.Password == password);
		}

		public Player FindPlayer(string unilogin)
		{
			return Players.Find(p => p.Unilogin == unilogin);
		}

		public Player CreatePlayer(string unilogin, string name, int avatar, int library)
		{
			if (!LocalUsers.Contains(unilogin))
				throw new ArgumentException("no local user for " + unilogin);
			if (FindPlayer(unilogin) != null)
				throw new ArgumentException(unilogin + " has a player already");
			CheckLibrary(library);
			Player player = new Player { Id = Players.Max(p => p.Id) + 1, Unilogin = unilogin, Name = name, Avatar = avatar, Library = library };
			Players.Add(player);
			return player;
		}

		public void CheckLibrary(int id)
		{
			if (!Libraries.Exists(l => l.Id == id))
				throw new KeyNotFoundException("no library " + id);
		}

		// The top ten of the player's library and of the whole country, and the player's rank in each.
		public object HighScores(Player player)
		{
			List<Player> national = Players.OrderByDescending(p => p.Score).ThenBy(p => p.Id).ToList();
			List<Player> local = national.Where(p => p.Library == player.Library).ToList();
			return new
			{
				local = local.Take(10).Select(p => new { name = p.Name, score = p.Score }),
				national = national.Take(10).Select(p => new { name = p.Name, score = p.Score }),
				localRank = local.IndexOf(player) + 1,
				nationalRank = national.IndexOf(player) + 1
			};
		}
	}
}
