/*
 * Popup shown when a mission is won. It displays a headline, the experience gained and the score,
 * each on its own row with an icon, and an Ok button. The constructor stores the values to show
 * and the callback to run. OnGUI then draws the popup each time it is called, and the Ok button
 * runs the stored callback and closes the popup through PopUpBuilder.pB.
 */
using UnityEngine;
using System;
using JsonFx.Json;

[Serializable]
public class MissionCompletePopUp : PopUp
{
    int score;
    int exp;

    /// <summary>
    /// headline and CurrentAction are fields inherited from PopUp; score and exp are kept only for
    /// display.
    /// </summary>
    public MissionCompletePopUp(string headline, int score, int exp, Action action)
    {
        this.headline = headline;
        this.score = score;
        this.exp = exp;
        this.CurrentAction = action;

    }

    public override void OnGUI()
    {
        Graphics.DrawTexture(new Rect(Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.8f, Screen.height * 0.8f), PopUpBuilder.pB.PopupBackgroundTexture, 16, 16, 16, 16);
        // The dark box is drawn over exactly the same rectangle as the background, tinting it.
        Graphics.DrawTexture(new Rect(Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.8f, Screen.height * 0.8f), PopUpBuilder.pB.DarkBox, 16, 16, 16, 16);


        DrawBackDrop();
        GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.08f, Screen.width * 0.6f, Screen.height * 0.1f), headline, FontManager.iFM.BigFont_Centered_White);

        GUI.Label(new Rect(Screen.width * 0.25f, Screen.height * 0.55f, Screen.width * 0.6f, Screen.height * 0.1f), Localization.Text("Mission-Won-MessageOne"), FontManager.iFM.BigFont_Left_White);
        GUI.Label(new Rect(Screen.width * 0.25f, Screen.height * 0.60f, Screen.width * 0.6f, Screen.height * 0.1f), Localization.Text("Mission-Won-MessageTwo"), FontManager.iFM.BigFont_Left_White);

        // The numbers share the rows of the two messages above but are right-aligned, so the text
        // sits on the left and the value on the right of each row.
        GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.55f, Screen.width * 0.6f, Screen.height * 0.1f), exp.ToString(), FontManager.iFM.BigFont_Right_White);
        GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.60f, Screen.width * 0.6f, Screen.height * 0.1f), score.ToString(), FontManager.iFM.BigFont_Right_White);

        GUI.DrawTexture(new Rect(Screen.width * 0.18f, Screen.height * 0.575f, Screen.height * 0.05f, Screen.height * 0.05f), GuiStyleContainer.iGCM.ExpIcon);
        GUI.DrawTexture(new Rect(Screen.width * 0.18f, Screen.height * 0.625f, Screen.height * 0.05f, Screen.height * 0.05f), GuiStyleContainer.iGCM.ScoreIcon);

        // The stored action runs before Close, so it executes while this popup is still the open
        // one.
        GuiStyleContainer.DrawButton(20f, 70f, 60f, 10f, ButtonColor.grey, () =>
        {
            CurrentAction.Invoke();
            PopUpBuilder.pB.Close();
        }, true);

        GUI.Label(new Rect(Screen.width * 0.35f, Screen.height * 0.7f, Screen.width * 0.3f, Screen.height * 0.1f), "Ok", FontManager.iFM.BigFont_Centered_White);
    }

    void DrawBackDrop()
    {
        // Both sides are sized from the screen width, so the backdrop is square whatever the
        // aspect ratio.
        Graphics.DrawTexture(new Rect(Screen.width * 0.175f, Screen.height * 0.17f, Screen.width * 0.65f, Screen.width * 0.65f), GuiStyleContainer.iGCM.BackDropLight);
    }


}
