/*
 * Draws the main menu screen each time its OnGUI is called, which must happen from inside an
 * active Unity OnGUI pass because it is a plain serializable class and not a component. It lays
 * out a framed header with the player's name and title, three stacked menu buttons down the left
 * side, the avatar head in a large panel, a block of four attribute rows, and an experience bar
 * along the bottom. Later draw calls paint over earlier ones. All button clicks go through
 * GameManager.iGM, and are accepted only while PopUpBuilder.pB.noPopUp is true.
 */
using UnityEngine;
using System;

[Serializable]
public class MainMenu
{
    public Texture Key;

    public Texture GradedBox;
    public Texture GreenBox;
    public Texture PixelBorder;
    public Texture MenuButton;

    public Texture ProfileButton;
    public Texture MissionButton;
    public Texture LigaButton;

    public Texture AgentIcon;
    public Texture BattleIcon;
    public Texture ContinueTexture;

    public Texture ProgressBarBG;
    public Texture ProgressBarOutline;
    public Texture ProgressBar;
    public Texture StrengthTexture;
    public Texture AgilityTexture;
    public Texture AppearanceTexture;
    public Texture BrainTexture;

    public void OnGUI()
    {
        // Full-screen frame drawn first so everything else sits on top of it; the four 7s keep a
        // 7-pixel border of the texture unstretched while its middle scales to the screen.
        Graphics.DrawTexture(new Rect(0.0f, 0.0f, Screen.width, Screen.height), PixelBorder, 7, 7, 7, 7);

        // Header strip; the next line draws the large right-hand panel that the avatar head is
        // later inset into (0.34 vs 0.32, 0.13 vs 0.115).
        Graphics.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height * 0.01f, Screen.width * 0.97f, Screen.height * 0.1f), GradedBox, 16, 16, 16, 16);
        Graphics.DrawTexture(new Rect(Screen.width * 0.32f, Screen.height * 0.115f, Screen.width * 0.66f, Screen.height * 0.55f), GradedBox, 16, 16, 16, 16);

        //Buttons
        Graphics.DrawTexture(new Rect(Screen.width * 0.0135f, Screen.height * 0.115f, Screen.width * 0.3f, Screen.height * 0.18f), MenuButton, 16, 16, 16, 16);
        // Centers a square icon, sized from screen height, on the button: 0.0135 + 0.3/2 = 0.1635
        // of the width is the button's middle, and subtracting half the icon size (0.08 of the
        // height) puts the icon's left edge there.
        GUI.DrawTexture(new Rect(Screen.width * 0.1635f - Screen.height * 0.08f, Screen.height * 0.14f, Screen.height * 0.16f, Screen.height * 0.16f), MissionButton);
        // The label box starts 0.06 of the height above the button and has the same height, so its
        // vertically centered text falls at 0.145, near the button's top edge (0.115 to 0.295) and
        // above the icon.
        GUI.Label(new Rect(Screen.width * 0.0135f, Screen.height * 0.055f, Screen.width * 0.3f, Screen.height * 0.18f), Localization.Text("main-Mission-button"), FontManager.iFM.BigFont_Centered_White);
        // Because of the short-circuit &&, GUI.Button is not even called while a popup is open, so
        // the invisible hit area (empty text, GUIStyle.none) over the drawn button does not exist
        // and cannot take the click.
        if (PopUpBuilder.pB.noPopUp && GUI.Button(new Rect(Screen.width * 0.0135f, Screen.height * 0.115f, Screen.width * 0.3f, Screen.height * 0.18f), string.Empty, GUIStyle.none))
        {
            GameManager.iGM.ContinueMission();
        }
        // Same button pattern for the league entry, placed one 0.185 step lower (0.115, 0.3,
        // 0.485).
        Graphics.DrawTexture(new Rect(Screen.width * 0.0135f, Screen.height * 0.3f, Screen.width * 0.3f, Screen.height * 0.18f), MenuButton, 16, 16, 16, 16);
        GUI.DrawTexture(new Rect(Screen.width * 0.1635f - Screen.height * 0.08f, Screen.height * 0.325f, Screen.height * 0.16f, Screen.height * 0.16f), LigaButton);
        GUI.Label(new Rect(Screen.width * 0.0135f, Screen.height * 0.24f, Screen.width * 0.3f, Screen.height * 0.18f), Localization.Text("main-League-button"), FontManager.iFM.BigFont_Centered_White);
        if (PopUpBuilder.pB.noPopUp && GUI.Button(new Rect(Screen.width * 0.0135f, Screen.height * 0.3f, Screen.width * 0.3f, Screen.height * 0.18f), string.Empty, GUIStyle.none))
        {
            GameManager.iGM.ToHighScore();
        }
        Graphics.DrawTexture(new Rect(Screen.width * 0.0135f, Screen.height * 0.485f, Screen.width * 0.3f, Screen.height * 0.18f), MenuButton, 16, 16, 16, 16);
        GUI.DrawTexture(new Rect(Screen.width * 0.1635f - Screen.height * 0.08f, Screen.height * 0.51f, Screen.height * 0.16f, Screen.height * 0.16f), ProfileButton);

        
        GUI.Label(new Rect(Screen.width * 0.0135f, Screen.height * 0.425f, Screen.width * 0.3f, Screen.height * 0.18f), Localization.Text("main-Profile-button"), FontManager.iFM.BigFont_Centered_White);
        if (PopUpBuilder.pB.noPopUp && GUI.Button(new Rect(Screen.width * 0.0135f, Screen.height * 0.485f, Screen.width * 0.3f, Screen.height * 0.18f), string.Empty, GUIStyle.none))
        {
            // Replaces the menu being drawn with the profile data menu and records that same menu
            // on the back stack.
            GameManager.iGM.CurrentMenuOnGUI = new GameManager.MenuOnGUI(GameManager.iGM.dataMenu.OnGUI);
            GameManager.iGM.BackGUIStack.Push(new GameManager.MenuOnGUI(GameManager.iGM.dataMenu.OnGUI));
        }

        // Avatar head inset by a small margin inside the large panel drawn earlier.
        GUI.DrawTexture(new Rect(Screen.width * 0.34f, Screen.height * 0.13f, Screen.width * 0.62f, Screen.height * 0.52f), GameManager.iGM.player.AvatarHead);

        Graphics.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height * 0.88f, Screen.width * 0.97f, Screen.height * 0.11f), GradedBox, 16, 16, 16, 16);
        float progressWidth = Screen.width * 0.52f;
        // Share of the bar to fill, with a 0.01 floor so a sliver always shows; the int.MaxValue
        // upper bound leaves the ratio effectively uncapped. Example: Experience 150, prevLevelXp
        // 100, nextLevelXp 200 gives 50 / 200 = 0.25.
        float progressWidthPercentage = Mathf.Clamp((GameManager.iGM.player.Experience - GameManager.iGM.player.prevLevelXp) / GameManager.iGM.player.nextLevelXp, 0.01f, int.MaxValue);
        GUI.DrawTexture(new Rect(Screen.width * 0.40f, Screen.height * 0.91f, progressWidth, Screen.height * 0.05f), ProgressBarBG);
        // Filled part drawn over the background from the same left edge; with 0.25 it is 0.25 ×
        // 0.52 = 0.13 of the screen width.
        GUI.DrawTexture(new Rect(Screen.width * 0.40f, Screen.height * 0.91f, progressWidth * progressWidthPercentage, Screen.height * 0.05f), ProgressBar);
        // Level label sits left of the bar in the bottom box, with a space between the localized
        // text and the number.
        GUI.Label(new Rect(Screen.width * 0.10f, Screen.height * 0.91f, Screen.width * 0.3f, Screen.height * 0.05f), Localization.Text("main-Profile-ProgressBar") + " " + GameManager.iGM.player.Level, FontManager.iFM.BigFont_Centered_White);


        // The name starts mid-header; the agent title below starts near the left edge of the same
        // row.
        GUI.Label(new Rect(Screen.width * 0.50f, Screen.height * 0.02f, Screen.width * 0.73f, Screen.height * 0.08f), GameManager.iGM.player.Name, FontManager.iFM.BigFont_Left_White);
        GUI.Label(new Rect(Screen.width * 0.06f, Screen.height * 0.02f, Screen.width * 0.38f, Screen.height * 0.08f), GameManager.iGM.player.AgentTitle, FontManager.iFM.BigFont_Left_White);

        // Attribute panel; the four rows below step down by 0.04 of the height, each with an icon,
        // a localized text plus value, and a second localized text in a right column at 0.535.
        Graphics.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height * 0.67f, Screen.width * 0.97f, Screen.height * 0.205f), GuiStyleContainer.iGCM.BlueGradedBox, 16, 16, 16, 16);
        GUI.DrawTexture(new Rect(Screen.width * 0.05f, Screen.height * 0.665f, Screen.width * 0.13f, Screen.height * 0.09f), StrengthTexture);
        // The value is appended directly to the localized text with no separator, so any spacing
        // has to come from the localized string.
        GUI.Label(new Rect(Screen.width * 0.20f, Screen.height * 0.70f, Screen.width * 0.5f, Screen.height * 0.12f), Localization.Text("Avatar-Strength-Text") + GameManager.iGM.player.Strength.ToString(), FontManager.iFM.VerySmallFont_Left_White);
        GUI.Label(new Rect(Screen.width * 0.535f, Screen.height * 0.70f, Screen.width * 0.4f, Screen.height * 0.12f), Localization.Text("Avatar-PlusDamage-Text"), FontManager.iFM.VerySmallFont_Left_White);
        GUI.DrawTexture(new Rect(Screen.width * 0.05f, Screen.height * 0.705f, Screen.width * 0.13f, Screen.height * 0.09f), AgilityTexture);
        GUI.Label(new Rect(Screen.width * 0.20f, Screen.height * 0.74f, Screen.width * 0.5f, Screen.height * 0.12f), Localization.Text("Avatar-Agility-Text") + GameManager.iGM.player.Agility.ToString(), FontManager.iFM.VerySmallFont_Left_White);
        GUI.Label(new Rect(Screen.width * 0.535f, Screen.height * 0.74f, Screen.width * 0.4f, Screen.height * 0.12f), Localization.Text("Avatar-MinusDamage-Text"), FontManager.iFM.VerySmallFont_Left_White);
        GUI.DrawTexture(new Rect(Screen.width * 0.05f, Screen.height * 0.745f, Screen.width * 0.13f, Screen.height * 0.09f), AppearanceTexture);
        GUI.Label(new Rect(Screen.width * 0.20f, Screen.height * 0.78f, Screen.width * 0.5f, Screen.height * 0.12f), Localization.Text("Avatar-Charisma-Text") + GameManager.iGM.player.Appearance.ToString(), FontManager.iFM.VerySmallFont_Left_White);
        GUI.Label(new Rect(Screen.width * 0.535f, Screen.height * 0.78f, Screen.width * 0.4f, Screen.height * 0.12f), Localization.Text("Avatar-Charisma-Attrib-Text"), FontManager.iFM.VerySmallFont_Left_White);
        GUI.DrawTexture(new Rect(Screen.width * 0.05f, Screen.height * 0.785f, Screen.width * 0.13f, Screen.height * 0.09f), BrainTexture);
        GUI.Label(new Rect(Screen.width * 0.20f, Screen.height * 0.82f, Screen.width * 0.5f, Screen.height * 0.12f), Localization.Text("Avatar-int-Text") + GameManager.iGM.player.Brain.ToString(), FontManager.iFM.VerySmallFont_Left_White);
        GUI.Label(new Rect(Screen.width * 0.535f, Screen.height * 0.82f, Screen.width * 0.4f, Screen.height * 0.12f), Localization.Text("Avatar-int-Attrib-Text"), FontManager.iFM.VerySmallFont_Left_White);
    }

}
