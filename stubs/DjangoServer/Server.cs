// Plain stand-in for the game's Django server and the UniLogin sign-in service (neither is rebuilt): a small HTTP
// server on loopback answering the game's requests from the in-memory Store.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Web;

namespace DjangoServer
{
	public class Server
	{
		// A blank 1x1 PNG: the placeholder image of every enemy.
		static readonly byte[] BlankPng = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg==");

		readonly Store store;
		HttpListener listener;

		public Server(string seedFile)
		{
			store = Store.Load(seedFile);
		}

		public void Start(int port)
		{
			listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Task.Run(Listen);
		}

		public void Stop()
		{
			listener.Close();
		}

		async Task Listen()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = await listener.GetContextAsync();
				}
				catch (Exception)
				{
					return;
				}
				_ = Task.Run(() => Handle(context));
			}
		}

		void Handle(HttpListenerContext context)
		{
			HttpListenerResponse response = context.Response;
			int status = 200;
			byte[] body;
			string type = "application/json";
			try
			{
				string[] path = context.Request.Url.AbsolutePath.Trim('/').Split('/');
				NameValueCollection form = context.Request.HttpMethod == "POST"
					? HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd())
					: context.Request.QueryString;
				object answer;
				lock (store)
					answer = Answer(context.Request.HttpMethod, path, form);
				if (answer is byte[])
				{
					body = (byte[])answer;
					type = "image/png";
				}
				else
				{
					body = JsonSerializer.SerializeToUtf8Bytes(answer, Store.Json);
				}
			}
			catch (Exception e)
			{
				status = e is KeyNotFoundException ? 404 : e is UnauthorizedAccessException ? 401 : 400;
				body = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(new { error = e.Message }));
			}
			response.StatusCode = status;
			response.ContentType = type;
			response.OutputStream.Write(body, 0, body.Length);
			response.Close();
		}

		object Answer(string method, string[] path, NameValueCollection form)
		{
			string route = method + " " + string.Join("/", path.Select(p => p.All(char.IsDigit) ? "#" : p));
			int id = path.Length > 1 && path[1].All(char.IsDigit) ? int.Parse(path[1]) : 0;
			if (method == "GET" && path[0] == "media")
			{
				Find(store.Enemies, e => e.Image == string.Join("/", path));
				return BlankPng;
			}
			switch (route)
			{
				case "POST unilogin/login":
					if (!store.Login(form["user"], form["password"]))
						throw new UnauthorizedAccessException("wrong user or password");
					return new { user = form["user"] };
				case "GET players/check":
					Player found = store.FindPlayer(form["unilogin"]);
					return new { id = found == null ? 0 : found.Id };
				case "POST users":
					store.LocalUsers.Add(Required(form, "unilogin"));
					return new { unilogin = form["unilogin"] };
				case "GET enemies":
					return store.Enemies;
				case "GET libraries":
					return store.Libraries;
				case "GET libraries/#/missions":
					store.CheckLibrary(id);
					return store.Missions.Where(m => m.Library == id).Select(m => new { m.Id, m.Name, m.Flavor, m.Enemy, m.EnemyHP, m.Weight });
				case "GET missions/#/questions":
					return Find(store.Missions, m => m.Id == id).Questions;
				case "POST players":
					return store.CreatePlayer(Required(form, "unilogin"), Required(form, "name"), Number(form, "avatar"), Number(form, "library"));
				case "GET players/#":
					return Find(store.Players, p => p.Id == id);
				case "POST players/#":
					Player player = Find(store.Players, p => p.Id == id);
					store.CheckLibrary(Number(form, "library"));
					player.Name = Required(form, "name");
					player.Avatar = Number(form, "avatar");
					player.Level = Number(form, "level");
					player.Experience = Number(form, "experience");
					player.Score = Number(form, "score");
					player.Strength = Number(form, "strength");
					player.Agility = Number(form, "agility");
					player.Appearance = Number(form, "appearance");
					player.Brain = Number(form, "brain");
					player.Library = Number(form, "library");
					player.Mission = Number(form, "mission");
					player.Achievements = form["achievements"] ?? string.Empty;
					return player;
				case "POST players/#/library":
					store.CheckLibrary(Number(form, "library"));
					Find(store.Players, p => p.Id == id).Library = Number(form, "library");
					return new { library = Number(form, "library") };
				case "GET highscores/#":
					return store.HighScores(Find(store.Players, p => p.Id == id));
			}
			throw new KeyNotFoundException("no such page: " + route);
		}

		static T Find<T>(List<T> list, Predicate<T> match)
		{
			T item = list.Find(match);
			if (item == null)
				throw new KeyNotFoundException("not found");
			return item;
		}

		static string Required(NameValueCollection form, string field)
		{
			if (form[field] == null)
				throw new ArgumentException(field + " is missing");
			return form[field];
		}

		static int Number(NameValueCollection form, string field)
		{
			return int.Parse(Required(form, field));
		}
	}
}
