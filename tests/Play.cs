using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.Json;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game as the start joins it, against a fresh server stand-in on a free loopback port,
// played as a user would: by the captions of the printed screen.
public sealed class Play : IDisposable
{
	public readonly DjangoServer.Server Server;
	readonly string url;
	public readonly GameManager GM;

	public Play()
	{
		// Port 0 lets the system choose a free loopback port; the probe is stopped so the server
		// can bind that same port.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		// seed.json is read from the test output directory, so it has to be copied there with the
		// build.
		Server = new DjangoServer.Server(Path.Combine(AppContext.BaseDirectory, "seed.json"));
		Server.Start(new Uri(url).Port);
		GM = GameScene.Build(url);
		Host.Load();
		// Every action runs the host half a second before the screen is read again.
		Host.Run(0.5f);
	}

	public string Screen { get { return GameScene.Print(); } }

	// The number of the button printed with just this text, else of the first whose line holds it.
	public int Control(string text)
	{
		// Controls are printed as "[n] kind caption". The exact "button " + text match comes
		// first, so "MISSION" finds the MISSION button and not "NY MISSION". The Contains fallback
		// finds fields by kind, e.g. "text" matches [0] text "".
		MatchCollection controls = Regex.Matches(Screen, @"(?m)^\[(\d+)\] (.*)$");
		Match control = controls.FirstOrDefault(m => m.Groups[2].Value == "button " + text) ?? controls.FirstOrDefault(m => m.Groups[2].Value.Contains(text));
		if (control == null)
			throw new Xunit.Sdk.XunitException("no control \"" + text + "\" on the screen:\n" + Screen);
		// This is the printed index, which Host.Click and Host.Enter take.
		return int.Parse(control.Groups[1].Value);
	}

	public void Click(string text)
	{
		Host.Click(Control(text));
		Host.Run(0.5f);
	}

	public void Type(string control, string text)
	{
		Host.Enter(Control(control), text);
		Host.Run(0.5f);
	}

	public void Wait(float seconds)
	{
		Host.Run(seconds);
	}

	public void Login(string user, string password)
	{
		Type("text", user);
		Type("password", password);
		// The login caption is printed as "<UniLogin...", so this click relies on the Contains
		// fallback.
		Click("UniLogin");
	}

	// The player as the server holds it.
	public JsonElement ServerPlayer(int id)
	{
		using (HttpClient client = new HttpClient())
			return JsonDocument.Parse(client.GetStringAsync(url + "players/" + id + "/").Result).RootElement;
	}

	// Changes the player's library on the server, as the library menu's save does.
	public void ServerLibrary(int id, int library)
	{
		using (HttpClient client = new HttpClient())
			client.PostAsync(url + "players/" + id + "/library/", new FormUrlEncodedContent(new[] { new KeyValuePair<string, string>("library", library.ToString()) })).Result.EnsureSuccessStatusCode();
	}

	// Logs in as Anna and opens the mission screen of the first mission that is wanted, taking new missions till then.
	public void StartMission(Predicate<Mission> wanted)
	{
		Login("anna01", "bog123");
		Click("MISSION");
		// At most 30 new missions are drawn, so a mission that never comes fails the assert below
		// instead of looping forever.
		for (int i = 0; i < 30 && !wanted(GM.player.CurrentMission); i++)
		{
			Click("NY MISSION");
			Click("JA");
			Click("MISSION");
		}
		Assert.True(wanted(GM.player.CurrentMission));
		Click("FORTSÆT");
	}

	public Question Current { get { return GM.player.CurrentMission.currentQuestion; } }

	// Answers the current question from the question screen, rightly or not, and waits out the battle.
	public void Answer(bool right)
	{
		Click("(viewanswersButton)");
		if (Current.questionType == Question.QuestionType.MultipleChoice)
		{
			// Letters follow list order, so index 2 clicks "C.". The first answer whose Correct
			// equals right is chosen.
			int i = Current.Answers.FindIndex(a => a.Correct == right);
			Click((char)('A' + i) + ".");
		}
		else
		{
			// The right answer is typed in upper case, so this passes only if the check ignores
			// case.
			Type("textarea", right ? Current.CorrectAnswer.ToUpper() : "forkert");
			Click("SEND");
		}
		// The extra half second lets the battle's end reach the screen before the next step.
		Wait(GM.BattleTimeLength + 0.5f);
	}

	public void Dispose()
	{
		Host.Unload();
		Server.Stop();
	}
}
