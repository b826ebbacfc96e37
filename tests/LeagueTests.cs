/*
 * Logs in as the seeded agent anna01 and checks the league screens. The local top ten is followed
 * by Anna's own ranked line, and the national list ranks her differently. Each league button leads
 * to the other list.
 */
using Xunit;

public class LeagueTests
{
	[Fact]
	public void TheLocalAndNationalTopTenAndTheAgentsRank()
	{
		using (Play play = new Play())
		{
			play.Login("anna01", "bog123");
			play.Click("LIGA");
			string local = play.Screen;
			Assert.Contains("1. Agent Skygge\n410", local);
			Assert.Contains("10. Agent Falk\n75", local);
			Assert.DoesNotContain("Agent Hjort", local);
			Assert.DoesNotContain("Agent Bo", local);
			// Anna's ranked line sits right before the LANDSLIGA control, so it is printed last,
			// after the ten listed agents.
			Assert.Contains("8. Agent Anna\n[1] button LANDSLIGA", local);

			play.Click("LANDSLIGA");
			string national = play.Screen;
			Assert.Contains("1. Agent Bo\n500", national);
			Assert.Contains("2. Agent Sol\n450", national);
			Assert.Contains("11. Agent Anna\n[1] button BIBLIOTEKSLIGA", national);

			play.Click("BIBLIOTEKSLIGA");
			Assert.Contains("1. Agent Skygge", play.Screen);
		}
	}
}
