/*
 * Runs one quiz question during a mission. It draws the battle area with a bar tracking enemy
 * health, then the numbered question heading and up to four answer buttons labelled A to D. Only
 * the first click on an answer is accepted: CheckAnswer reports it to GameManager.iGM and records
 * whether it was wrong. After that, getButton picks each button's style: a wrong pick blinks red
 * and blue, and the correct answers turn green. While a popup is open, none of the buttons take
 * clicks and the answer slots are drawn plain blue.
 */
using UnityEngine;
using System;

[Serializable]
public class MissionAnswerMenu
{

    public Texture PixelBorder;

    public Texture GradedBox;
    public Texture BattleBackground;
    public Texture BackTexture;
    public Texture BattleIcon;
    public Texture LightBox;

    public Texture ProgressBarBG;
    public Texture ProgressBar;

    public Texture MissionTexture;
    public Texture ViewQuestionsTexture;

    public Texture AnswerTexture;

    /// <summary>
    /// Blink state shared by every answer button: the red/blue flip period in seconds, the
    /// Time.time of the next flip, and the colour currently shown.
    /// </summary>
    private float wrongAnswerSwitchInterval = 0.3f;
    private float wrongAnswerSwitchTime;
    private bool isButtonRed = true;

    /// <summary>
    /// One flag per answer slot, set to true when that slot was picked and was wrong; its four
    /// entries match the at most four buttons drawn.
    /// </summary>
    public bool[] AnsweredWrong = new bool[4];
    /// <summary>
    /// Set by the first accepted click; nothing in this class clears it or AnsweredWrong, so both
    /// stay set until other code resets them.
    /// </summary>
    public bool HasAnswered;

    public void OnGUI()
    {

        Graphics.DrawTexture(new Rect(0.0f, 0.0f, Screen.width, Screen.height), PixelBorder, 7, 7, 7, 7);
        Graphics.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height * 0.01f, Screen.width * 0.97f, Screen.height * 0.1f), GradedBox, 16, 16, 16, 16);
        GUI.Label(new Rect(Screen.width * 0.01f, Screen.height * 0.01f, Screen.width * 0.97f, Screen.height * 0.1f), Localization.Text("mission-answer-mission-text"), FontManager.iFM.BigFont_Centered_White);

        Graphics.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height * 0.113f, Screen.width * 0.97f, Screen.height * 0.295f), BattleBackground, 16, 16, 16, 16);
        Graphics.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height * 0.412f, Screen.width * 0.97f, Screen.height * 0.1f), GradedBox, 16, 16, 16, 16);

        GUI.DrawTexture(new Rect(Screen.width * 0.07f, Screen.height * 0.42f, Screen.width * 0.15f, Screen.height * 0.085f), BattleIcon);

        float progressWidth = Screen.width * 0.68f;
        GUI.DrawTexture(new Rect(Screen.width * 0.235f, Screen.height * 0.44f, progressWidth, Screen.height * 0.05f), ProgressBarBG);
        // Fill fraction is (Level + 100 − EnemyHealth) / (Level + 100), so the bar is empty when
        // enemy health equals Level + 100 and grows as it falls; at level 5 with health 63 the
        // filled share is 42 of 105 of progressWidth.
        GUI.DrawTexture(new Rect(Screen.width * 0.235f, Screen.height * 0.44f, progressWidth * ((GameManager.iGM.player.Level + 100 - GameManager.iGM.enemy.EnemyHealth) / (GameManager.iGM.player.Level + 100)), Screen.height * 0.05f), ProgressBar);


        // The battle system draws at this point, over the background and health bar but under the
        // question box that follows.
        GameManager.iGM.battleSystem.OnGUI();
        Graphics.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height * 0.515f, Screen.width * 0.97f, Screen.height * 0.11f), LightBox, 16, 16, 16, 16);
        // questionsAnswered counts finished questions, so adding 1 gives the one-based number of
        // the current one.
        GUI.Label(new Rect(Screen.width * 0.24f, Screen.height * 0.52f, Screen.width * 0.7f, Screen.height * 0.1f), Localization.Text("Mission_Question_headline") + (GameManager.iGM.player.CurrentMission.questionsAnswered + 1).ToString(), FontManager.iFM.BigFont_Left_White);

        if (PopUpBuilder.pB.noPopUp && GUI.Button(new Rect(Screen.width * 0.70f, Screen.height * 0.515f, Screen.width * 0.28f, Screen.height * 0.105f), string.Empty, GuiStyleContainer.iGCM.viewQuestionButton))
        {
            GameManager.iGM.ViewQuestions();
        }


        // Slot A is drawn unconditionally and reads Answers[0], so a question needs at least one
        // answer. getButton is only evaluated when no popup is open, so the blink timer is not
        // advanced while a popup is showing.
        if (PopUpBuilder.pB.noPopUp && GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.63f, Screen.width * 0.97f, Screen.height * 0.085f), string.Empty, getButton(0)))
        {
            // Later clicks on any button do nothing once an answer has been given.
            if (!HasAnswered)
            {
                AnsweredWrong[0] = CheckAnswer(0);
                HasAnswered = true;
            }
        }
        else if(!PopUpBuilder.pB.noPopUp)
        {
            // With a popup open, the slot is drawn as a non-clickable label in the blue button
            // style so it stays visible; when no popup is open and there is no click, neither
            // branch runs because GUI.Button has already drawn the slot.
            GUI.Label(new Rect(Screen.width * 0.01f, Screen.height * 0.63f, Screen.width * 0.97f, Screen.height * 0.085f), string.Empty, GuiStyleContainer.iGCM.BlueButton);
        }
        GUI.Label(new Rect(Screen.width * 0.08f, Screen.height * 0.63f, Screen.width * 0.1f, Screen.height * 0.085f), "A.", FontManager.iFM.BigFont_Left_White);
        GUI.Label(new Rect(Screen.width * 0.175f, Screen.height * 0.63f, Screen.width * 0.815f, Screen.height * 0.085f), GameManager.iGM.player.CurrentMission.currentQuestion.Answers[0].Name.ToUpper(), FontManager.iFM.BigFont_Left_White);

        // Slots B to D appear only if the question has that many answers, which keeps the Answers
        // index in range.
        if (GameManager.iGM.player.CurrentMission.currentQuestion.Answers.Count > 1)
        {
            if (PopUpBuilder.pB.noPopUp && GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.72f, Screen.width * 0.97f, Screen.height * 0.085f), string.Empty, getButton(1)))
            {
                if (!HasAnswered)
                {
                    AnsweredWrong[1] = CheckAnswer(1);
                    HasAnswered = true;
                }
            }
            else if(!PopUpBuilder.pB.noPopUp)
            {
                GUI.Label(new Rect(Screen.width * 0.01f, Screen.height * 0.72f, Screen.width * 0.97f, Screen.height * 0.085f), string.Empty, GuiStyleContainer.iGCM.BlueButton);
            }
            GUI.Label(new Rect(Screen.width * 0.08f, Screen.height * 0.72f, Screen.width * 0.1f, Screen.height * 0.085f), "B.", FontManager.iFM.BigFont_Left_White);
            GUI.Label(new Rect(Screen.width * 0.175f, Screen.height * 0.72f, Screen.width * 0.815f, Screen.height * 0.085f), GameManager.iGM.player.CurrentMission.currentQuestion.Answers[1].Name.ToUpper(), FontManager.iFM.BigFont_Left_White);
        }

        if (GameManager.iGM.player.CurrentMission.currentQuestion.Answers.Count > 2)
        {
            if (PopUpBuilder.pB.noPopUp && GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.81f, Screen.width * 0.97f, Screen.height * 0.085f), string.Empty, getButton(2)))
            {

                if (!HasAnswered)
                {
                    AnsweredWrong[2] = CheckAnswer(2);
                    HasAnswered = true;
                }
            }
            else if(!PopUpBuilder.pB.noPopUp)
            {
                GUI.Label(new Rect(Screen.width * 0.01f, Screen.height * 0.81f, Screen.width * 0.97f, Screen.height * 0.085f), string.Empty, GuiStyleContainer.iGCM.BlueButton);
            }
            GUI.Label(new Rect(Screen.width * 0.08f, Screen.height * 0.81f, Screen.width * 0.1f, Screen.height * 0.085f), "C.", FontManager.iFM.BigFont_Left_White);
            GUI.Label(new Rect(Screen.width * 0.175f, Screen.height * 0.81f, Screen.width * 0.815f, Screen.height * 0.085f), GameManager.iGM.player.CurrentMission.currentQuestion.Answers[2].Name.ToUpper(), FontManager.iFM.BigFont_Left_White);
        }

        if (GameManager.iGM.player.CurrentMission.currentQuestion.Answers.Count > 3)
        {
            if (PopUpBuilder.pB.noPopUp && GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.90f, Screen.width * 0.97f, Screen.height * 0.085f), string.Empty, getButton(3)))
            {
                if (!HasAnswered)
                {
                    AnsweredWrong[3] = CheckAnswer(3);
                    HasAnswered = true;
                }
            }
            else if(!PopUpBuilder.pB.noPopUp)
            {
                GUI.Label(new Rect(Screen.width * 0.01f, Screen.height * 0.90f, Screen.width * 0.97f, Screen.height * 0.085f), string.Empty, GuiStyleContainer.iGCM.BlueButton);
            }
            GUI.Label(new Rect(Screen.width * 0.08f, Screen.height * 0.90f, Screen.width * 0.1f, Screen.height * 0.085f), "D.", FontManager.iFM.BigFont_Left_White);
            GUI.Label(new Rect(Screen.width * 0.175f, Screen.height * 0.90f, Screen.width * 0.815f, Screen.height * 0.085f), GameManager.iGM.player.CurrentMission.currentQuestion.Answers[3].Name.ToUpper(), FontManager.iFM.BigFont_Left_White);
        }
    }



    /// <summary>
    /// Chooses the style for one answer slot. A slot that was picked wrongly alternates between red
    /// and blue. Otherwise the slot is green once an answer has been given and this answer is
    /// marked Correct; in every other case it is blue.
    /// </summary>
    private GUIStyle getButton(int buttonIndex)
    {
        if (AnsweredWrong[buttonIndex])
        {
            // Flipping by Time.time rather than once per call keeps the blink rate independent of
            // how many times OnGUI runs per frame. Example: a wrong pick at t = 10 starts red,
            // turns blue at 10.3, red again at 10.6.
            if (Time.time >= wrongAnswerSwitchTime)
            {
                isButtonRed = !isButtonRed;
                wrongAnswerSwitchTime = Time.time + wrongAnswerSwitchInterval;
            }

            return isButtonRed ? GuiStyleContainer.iGCM.RedButton : GuiStyleContainer.iGCM.BlueButton;
        }
        else
        {
            // Before any answer all slots are blue; afterwards the correct ones are shown green,
            // whether or not they were picked.
            return (HasAnswered && GameManager.iGM.player.CurrentMission.currentQuestion.Answers[buttonIndex].Correct) ? GuiStyleContainer.iGCM.GreenButton : GuiStyleContainer.iGCM.BlueButton;
        }
    }

    /// <summary>
    /// Returns true when the chosen answer is wrong, matching the meaning of AnsweredWrong, and
    /// tells GameManager.iGM which outcome occurred.
    /// </summary>
    private bool CheckAnswer(int numAnswer)
    {
        // Restarts the blink so a wrong pick is shown red for a full interval before the first
        // flip.
        isButtonRed = true;
        wrongAnswerSwitchTime = Time.time + wrongAnswerSwitchInterval;

        if (GameManager.iGM.player.CurrentMission.currentQuestion.Answers[numAnswer].Correct)
        {
            GameManager.iGM.AnswerCorrect();
            // false here means "not wrong"; the caller stores it in AnsweredWrong.
            return false;
        }
        else
        {
            GameManager.iGM.AnswerWrong();
            return true;
        }
    }





}
