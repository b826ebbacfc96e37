/*
 * Checks the start of the game: the Danish login screen with its numbered controls, the credits
 * that scroll and lead back, and back buttons that return through the menus to the main menu.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void TheLoginScreenIsInDanish()
	{
		using (Play play = new Play())
		{
			string screen = play.Screen;
			Assert.Contains("BRUGERNAVN", screen);
			Assert.Contains("ADGANGSKODE", screen);
			// Controls are printed as numbered lines; the fields start empty, followed by the
			// login and credits buttons.
			Assert.Contains("[0] text \"\"", screen);
			Assert.Contains("[1] password \"\"", screen);
			Assert.Contains("[2] button <UniLogin", screen);
			Assert.Contains("[3] button Credits", screen);
			Assert.DoesNotContain("///", screen);
		}
	}

	[Fact]
	public void TheCreditsScrollWhenDraggedAndLeadBackToLogin()
	{
		using (Play play = new Play())
		{
			play.Click("Credits");
			Assert.Contains("BOGAGENTERNE", play.Screen);
			Assert.DoesNotContain("GOD LÆSELYST!", play.Screen);

			// Dragging upward from y 900 to 300 scrolls the credits to their end, pushing the
			// title off the screen.
			GameScene.Drag(320, 900, 320, 300);
			play.Wait(0.5f);
			Assert.Contains("GOD LÆSELYST!", play.Screen);
			Assert.DoesNotContain("BOGAGENTERNE", play.Screen);

			play.Click("(backButton)");
			Assert.Contains("BRUGERNAVN", play.Screen);
		}
	}

	[Fact]
	public void BackButtonsGoBackThroughTheScreens()
	{
		using (Play play = new Play())
		{
			play.Login("anna01", "bog123");
			play.Click("MISSION");
			play.Click("(backButton)");
			// Control 2 being PROFIL marks the main menu.
			Assert.Contains("[2] button PROFIL", play.Screen);

			play.Click("LIGA");
			play.Click("PRÆSTATIONER");
			Assert.Contains("FØRSTE MISSION", play.Screen);
			play.Click("(backButton)");
			// From achievements, back leads to the league, and from there to the main menu.
			Assert.Contains("LANDSLIGA", play.Screen);
			play.Click("(backButton)");
			Assert.Contains("[2] button PROFIL", play.Screen);

			play.Click("PROFIL");
			play.Click("VIS PROFIL");
			Assert.Contains("AGENTPROFIL", play.Screen);
			play.Click("(backButton)");
			// From the profile view, back leads to the profile menu with SLET DATA, then to the
			// main menu.
			Assert.Contains("SLET DATA", play.Screen);
			play.Click("(backButton)");
			Assert.Contains("[2] button PROFIL", play.Screen);
		}
	}
}
