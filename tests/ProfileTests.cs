/*
 * Walks through the profile menu as anna01. It changes the avatar, name and library, views the
 * profile, cancels and then confirms deleting data, and logs out. Each change is checked on the
 * server through ServerPlayer as well as in the client.
 */
using Xunit;

public class ProfileTests
{
	[Fact]
	public void TheProfileChangesAgentNameAndLibraryShowsDeletesAndLogsOut()
	{
		using (Play play = new Play())
		{
			play.Login("anna01", "bog123");
			play.Click("PROFIL");

			play.Click("SKIFT AGENT");
			Assert.Contains("VÆLG AGENT", play.Screen);
			// On the VÆLG AGENT screen the SKIFT AGENT button confirms the shown avatar, 0. It
			// changes neither level nor anything else.
			play.Click("SKIFT AGENT");
			Assert.Equal(0, play.GM.player.AvatarId);
			Assert.Equal(2, play.GM.player.Level);
			Assert.Equal(0, play.ServerPlayer(1).GetProperty("avatar").GetInt32());

			play.Click("SKIFT NAVN");
			play.Type("text", "Agent Annabel");
			play.Click("NÆSTE");
			Assert.Equal("Agent Annabel", play.ServerPlayer(1).GetProperty("name").GetString());

			play.Click("SKIFT BIBLIOTEK");
			play.Click("ODENSE CENTRALBIBLIOTEK");
			play.Click("NÆSTE");
			Assert.Contains("SLET DATA", play.Screen);
			// Odense's missions are 4 and 5, replacing Aarhus's three.
			Assert.Equal(new[] { 4, 5 }, play.GM.Missions.ConvertAll(m => m.Id));
			Assert.Equal(2, play.ServerPlayer(1).GetProperty("library").GetInt32());

			play.Click("SKIFT BIBLIOTEK");
			play.Click("SKAGEN FILIAL");
			play.Click("NÆSTE");
			// Skagen has no missions, so the screen offers choosing another library, as at login.
			Assert.Contains("INGEN MISSIONER", play.Screen);
			play.Click("VÆLG BIBLIOTEK");
			play.Click("AARHUS HOVEDBIBLIOTEK");
			play.Click("NÆSTE");
			Assert.Equal(3, play.GM.Missions.Count);

			play.Click("VIS PROFIL");
			string profile = play.Screen;
			Assert.Contains("<agent1-head", profile);
			Assert.Contains("Agent Annabel", profile);
			Assert.Contains("NIVEAU 2", profile);
			Assert.Contains("POINT: 120", profile);
			Assert.Contains("BIBLIOTEK: Aarhus Hovedbibliotek", profile);
			Assert.Contains("STYRKE: 11", profile);
			play.Click("(backButton)");

			play.Click("SLET DATA");
			// FORTRYD cancels, and Anna keeps level 2.
			play.Click("FORTRYD");
			Assert.Equal(2, play.GM.player.Level);
			play.Click("SLET DATA");
			play.Click("SLET");
			// SLET resets the stored player to level 1 with 0 points.
			Assert.Equal(1, play.ServerPlayer(1).GetProperty("level").GetInt32());
			Assert.Equal(0, play.ServerPlayer(1).GetProperty("score").GetInt32());

			play.Click("LOG UD");
			// Logging out empties both login fields.
			Assert.Contains("[0] text \"\"", play.Screen);
			Assert.Contains("[1] password \"\"", play.Screen);
		}
	}
}
