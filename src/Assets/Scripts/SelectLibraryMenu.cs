/*
 * Lets the player choose a library from GameManager.iGM.Libraries in a scrolling list. Clicking a
 * row assigns it to player.library, and the chosen row is tinted. reselectLibrary selects the
 * mode. In first-time setup a back button is shown and the next button runs ToMainMenu. In
 * reselection there is no back button and the next button starts GameManager's ReselectLibrary
 * coroutine behind a popup. refetchLibrary hides the whole screen until LibraryReselectComplete
 * clears it and switches to the data menu.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SelectLibraryMenu {

    public bool reselectLibrary;
    public bool refetchLibrary;

	/// <summary>
	/// Kept between frames because GUI.BeginScrollView returns the updated position, which must be
	/// passed back in on the next frame.
	/// </summary>
	Vector2 scrollPos = Vector2.zero;

    public void OnGUI()
    {

        // While a refetch is running, this menu draws nothing.
        if (!refetchLibrary)
        {



			//Outer pixelized border
			Graphics.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),
	            GuiStyleContainer.iGCM.pixelBorder, 7, 7, 7, 7);			
			
			//Dark blue background with light blue gradient
            GuiStyleContainer.DrawGradedBox(1f, 1f, 97f, 10.5f, false);

            GuiStyleContainer.DrawTitle("Select-Library-Title");

			
			if (!reselectLibrary)
			{
				GuiStyleContainer.DrawBackButton();
			}

            
            //List all available libraries
           DrawLibraries();
            

			//First green box
            GuiStyleContainer.DrawGradedBox(1f, 12, 97f, 68, true);

			//Second dark blue box
            GuiStyleContainer.DrawGradedBox(1f, 80.5f, 97, 9, false);

            //Text under the library boxes
            //Draws the string in the middle of one of the library boxes mentioned above.
            //You need to specify the xPos and yPos as a percentage.
            DrawTextString(1, 80.5f, 97f, 9f, FontManager.iFM.BigFont_Centered_White);


			//Next Menu button
            if (reselectLibrary)
            {
                // During reselection, Next refetches questions for the new library instead of
                // moving to the main menu.
                GuiStyleContainer.NextButton(changeLibrary, "Select-Library-Next");
            }
            else
            {
               
                GuiStyleContainer.NextButton(ToMainMenu, "Select-Library-Next");
            }
        }
    }


    private void changeLibrary()
    {
        // Set before the coroutine starts so the next frame stops drawing the list.
        refetchLibrary = true;
        PopUpBuilder.pB.Open(Localization.Text("update-headline"), Localization.Text("login-GettingQuestions"), null, 0);
        GameManager.iGM.StartCoroutine(GameManager.iGM.ReselectLibrary());
    }

    /// <summary>
    /// Runs the steps in order: clear the flag, close the loading popup, then switch the current
    /// menu to the data screen.
    /// </summary>
    public void LibraryReselectComplete()
    {
        refetchLibrary = false;
        PopUpBuilder.pB.Close();
        GameManager.iGM.CurrentMenuOnGUI = GameManager.iGM.dataMenu.OnGUI;
    }



	private void ToMainMenu()
	{
        // Next does nothing until a library with a non-empty name is selected.
        if (GameManager.iGM.player.library != null && GameManager.iGM.player.library.name != string.Empty)
		{
			//Go to the main screen

			//Create the player and set up the avatars.
			

            if (!DjangoHandler.UserRegistered)
            {
                Debug.Log("User not yet registered so creating a new one...");
                // An unregistered user sees the logging-in screen while CreatePlayer runs.
                GameManager.iGM.CurrentMenuOnGUI = GameManager.iGM.loggingInMenu.OnGUI;
                GameManager.iGM.CreatePlayer();
                
            }
            else
            {
			GameManager.iGM.CurrentMenuOnGUI = GameManager.iGM.mainMenu.OnGUI;
            // The main menu is pushed onto BackGUIStack so back navigation returns there, and
            // progress is saved in a coroutine instead of blocking OnGUI.
            GameManager.iGM.BackGUIStack.Push(GameManager.iGM.mainMenu.OnGUI);

                Debug.Log("User registered so only saving progress...");
                GameManager.iGM.StartCoroutine(DjangoHandler.SavePlayerProgress());
			}

			// The welcome popup opens in both branches.
			PopUpBuilder.pB.Open(Localization.Text("welcome-popup-header"), Localization.Text("welcome-popup-text"), new string[] {Localization.Text("welcome-popup-ok")});
		}
		
	}



    private void DrawTextString(float xPosPct, float yPosPct, float widthPct, float heightPct, GUIStyle gStyle)
    {
        // Converts percentages to pixels; for example, 80.5% of an 800 px screen height gives y =
        // 644.
        Rect pos = new Rect(Screen.width * xPosPct / 100, Screen.height * yPosPct / 100, Screen.width * widthPct / 100, Screen.height * heightPct / 100);
        if (GameManager.iGM.player.library != null)
            GUI.Label(pos, GameManager.iGM.player.library.name + " " + Localization.Text("Select-Library-league"), gStyle);
        else
            GUI.Label(pos, Localization.Text("Select-Library-league"), gStyle);
    }

    private void DrawLibraryString(float xPosPct, float yPosPct, float widthPct, float heightPct, GUIStyle gStyle, string library)
    {
        Rect pos = new Rect(Screen.width * xPosPct / 100, Screen.height * yPosPct / 100, Screen.width * widthPct / 100, Screen.height * heightPct / 100);
        GUI.Label(pos, library, gStyle);
    }



    public void DrawLibraries()
    {
        // Row i sits at 4.5 + 9i percent of screen height, measured inside the scroll view's
        // content, not from the screen top.
        float yStartPos = 4.5f;

        Color c;

        // Assigning GUI.skin affects all GUI drawn after this call, not just the list.
        GUI.skin = GuiStyleContainer.iGCM.skin;

        // Content height is the screen height times Count × 0.1, clamped to 1..150. With 12
        // libraries it is 1.2 screens; with fewer than 10 it is one full screen. That is always
        // taller than the 65% view, so scrolling is always possible, and the vertical scrollbar is
        // forced on.
        scrollPos = GUI.BeginScrollView(new Rect(Screen.width * 0.01f, Screen.height * 0.14f, Screen.width * 0.94f, Screen.height * 0.65f),
            scrollPos,
            new Rect(Screen.width * 0, Screen.width * 0, Screen.width * 0.93f, Screen.height*Mathf.Clamp(GameManager.iGM.Libraries.Count * .1f,1,150)), // width of the scroll view list
            false,
            true);



        for (int i = 0; i < GameManager.iGM.Libraries.Count; i++)
        {

            DrawLibraryString(4f, yStartPos + i * 9, 80f, 7f,
                FontManager.iFM.BigFont_Left_White, GameManager.iGM.Libraries[i].name.ToUpper());



            //Insert translucent marker over the currently selected library
            if (GameManager.iGM.player.library == GameManager.iGM.Libraries[i])
            {
                // GUI.color is saved and restored so the 25% white tint only affects the
                // highlight.
                c = GUI.color;

                GUI.color = new Color(1f, 1f, 1f, 0.25f);

                // The highlight starts 1% above the row text and is 9% tall, matching the row
                // pitch.
                GUI.DrawTexture(new Rect(Screen.width * 1.5f / 100, Screen.height * (yStartPos + i * 9 - 1) / 100,
                    Screen.width * 93 / 100, Screen.height * 9 / 100), GuiStyleContainer.iGCM.white);

                GUI.color = c;
            }


            // An invisible button that is narrower and shorter than the highlight, inset to 8% of
            // the width.
            if (GUI.Button(new Rect(Screen.width * 8 / 100, Screen.height * (yStartPos + i * 9) / 100,
                                         Screen.width * 80 / 100, Screen.height * 6 / 100), string.Empty, GUIStyle.none))
            {
                GameManager.iGM.player.library = GameManager.iGM.Libraries[i];
            }



        }

		GUI.EndScrollView();
	}
}
