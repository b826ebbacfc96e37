/*
 * Drives the login screen against the seeded server, covering five cases: a known agent, an agent
 * whose library has no missions, a wrong password, a stopped server and a new agent. Each test
 * builds its own Play, so the server data starts fresh every time. Later tests check the server's
 * stored player through Play.ServerPlayer as well as the client's GameManager.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class LoginTests
{
	[Fact]
	public void ARegisteredAgentReachesTheMainMenuWithWhatTheServerHolds()
	{
		using (Play play = new Play())
		{
			play.Type("text", "anna01");
			play.Type("password", "bog123");
			// Clicks through Host rather than Play.Click, which would run half a second, and steps
			// only two frames. This catches the screen while the login request is still pending.
			Host.Click(play.Control("UniLogin"));
			Host.Frame();
			Host.Frame();
			Assert.Contains("LOG IND", play.Screen);

			// Half a second is enough for the server's answer to reach the main menu.
			play.Wait(0.5f);
			string screen = play.Screen;
			Assert.Contains("Agent Anna", screen);
			Assert.Contains("REKRUT", screen);
			Assert.Contains("NIVEAU 2", screen);
			Assert.Contains("<xp-bar", screen);
			Assert.Contains("STYRKE: 11", screen);
			Assert.Contains("SMIDIGHED: 10", screen);
			Assert.Contains("CHARME: 10", screen);
			Assert.Contains("HJERNE: 10", screen);
			// The library, the three missions with five questions each and achievement 4 all come
			// from the server's seed for anna01.
			Assert.Equal("Aarhus Hovedbibliotek", play.GM.player.library.name);
			Assert.Equal(3, play.GM.Missions.Count);
			Assert.All(play.GM.Missions, m => Assert.Equal(5, m.Questions.Count));
			Assert.Contains(4, play.GM.player.achievementIDs);
		}
	}

	[Fact]
	public void AnAgentWhoseLibraryHasNoMissionsChoosesAnother()
	{
		using (Play play = new Play())
		{
			// Moves player 1 to library 3 on the server before login, so the login lands on a
			// library without missions.
			play.ServerLibrary(1, 3);
			// Error output is captured during login so that a logged exception fails the test. The
			// finally block puts the console back even if login throws.
			TextWriter console = Console.Error;
			StringWriter log = new StringWriter();
			Console.SetError(log);
			try
			{
				play.Login("anna01", "bog123");
			}
			finally
			{
				Console.SetError(console);
			}
			Assert.DoesNotContain("Exception", log.ToString());
			Assert.Contains("INGEN MISSIONER", play.Screen);
			play.Click("VÆLG BIBLIOTEK");
			play.Click("AARHUS HOVEDBIBLIOTEK");
			play.Click("NÆSTE");
			Assert.Equal(3, play.GM.Missions.Count);
			// The choice is saved on the server, not only in the client.
			Assert.Equal(1, play.ServerPlayer(1).GetProperty("library").GetInt32());
		}
	}

	[Fact]
	public void AWrongPasswordKeepsTheUserOnTheLoginScreen()
	{
		using (Play play = new Play())
		{
			play.Login("anna01", "forkert");
			Assert.Contains("FORKERT LOGIN", play.Screen);
			play.Click("PRØV IGEN");
			Assert.Contains("BRUGERNAVN", play.Screen);
			// After PRØV IGEN the username typed before is kept in the text field.
			Assert.Contains("[0] text \"anna01\"", play.Screen);
		}
	}

	[Fact]
	public void AnUnreachableServerIsAFailedLoginToo()
	{
		using (Play play = new Play())
		{
			// With no server listening, the login request fails and is handled like a wrong
			// password.
			play.Server.Stop();
			play.Login("anna01", "bog123");
			Assert.Contains("FORKERT LOGIN", play.Screen);
		}
	}

	[Fact]
	public void ANewAgentChoosesAvatarNameAndLibraryAndIsCreated()
	{
		using (Play play = new Play())
		{
			// clara03 is not an existing player, so login leads into creating one.
			play.Login("clara03", "hemmelig");
			Assert.Contains("VELKOMMEN, REKRUT", play.Screen);
			play.Click("JEG ER KLAR");

			// Dragging left from x 500 to 100 moves the avatar carousel on to the next avatar,
			// which the printed agent2 sprite confirms.
			GameScene.Drag(500, 500, 100, 500);
			play.Wait(2);
			Assert.Contains("<agent2-body -32,", play.Screen);
			play.Click("VÆLG");

			play.Type("text", "Agent Clara");
			play.Click("NÆSTE");
			// The second NÆSTE moves past the screen after the name to the library choice.
			play.Click("NÆSTE");
			Assert.Contains("VÆLG BIBLIOTEK", play.Screen);

			play.Click("ODENSE CENTRALBIBLIOTEK");
			play.Click("NÆSTE");
			Assert.Contains("VELKOMMEN, AGENT", play.Screen);
			Assert.Contains("Agent Clara", play.Screen);
			Assert.Contains("NIVEAU 1", play.Screen);

			// DjangoHandler.DjangoPlayerId holds the id the server gave the created player. The
			// checks compare the stored row with the choices made above: avatar 1, Odense as
			// library 2, and the strength the client rolled.
			var created = play.ServerPlayer(DjangoHandler.DjangoPlayerId);
			Assert.Equal("clara03", created.GetProperty("unilogin").GetString());
			Assert.Equal("Agent Clara", created.GetProperty("name").GetString());
			Assert.Equal(1, created.GetProperty("avatar").GetInt32());
			Assert.Equal(2, created.GetProperty("library").GetInt32());
			Assert.Equal(play.GM.player.Strength, created.GetProperty("strength").GetInt32());
		}
	}
}
