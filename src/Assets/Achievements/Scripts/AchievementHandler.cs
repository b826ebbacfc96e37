using UnityEngine;
using System.Collections.Generic;

//keeps the player's achievements and tells the player of each new one
//the notice is drawn here and not as a pop-up, as the mission's own pop-up would replace it
public class AchievementHandler : MonoBehaviour
{
	public static AchievementHandler iAH;

	public List<Texture> Icons;
	public float NoticeTime = 5f;

	private List<Achievement> notices = new List<Achievement>();
	private float noticeEnd;

	void Awake()
	{
		iAH = this;
	}

	public Achievement getAchievement(int id)
	{
		AchievementType type = (AchievementType)id;
		return new Achievement(Localization.Text("achievement-" + type + "-title"), Localization.Text("achievement-" + type + "-text"),
			id < Icons.Count ? Icons[id] : null);
	}

	public void RegisterAchievement(AchievementType type)
	{
		if (SilentRegisterAchievement(type))
		{
			if (notices.Count == 0)
				noticeEnd = Time.time + NoticeTime;
			notices.Add(getAchievement((int)type));
		}
	}

	//adds the achievement if the player doesn't have it yet, and tells whether it was added
	public bool SilentRegisterAchievement(AchievementType type)
	{
		Player player = GameManager.iGM.player;
		if (player.achievementIDs.Contains((int)type))
			return false;

		player.achievementIDs.Add((int)type);
		player.BuildAchievementIDString();
		return true;
	}

	void Update()
	{
		if (notices.Count > 0 && Time.time >= noticeEnd)
		{
			notices.RemoveAt(0);
			noticeEnd = Time.time + NoticeTime;
		}
	}

	void OnGUI()
	{
		if (notices.Count == 0)
			return;

		Rect box = new Rect(Screen.width * 0.05f, Screen.height * 0.005f, Screen.width * 0.6f, Screen.height * 0.105f);
		Graphics.DrawTexture(box, PopUpBuilder.pB.PopupBackgroundTexture, 16, 16, 16, 16);
		GUI.Label(new Rect(box.x, box.y, box.width, box.height * 0.5f), Localization.Text("achievement-unlocked"), FontManager.iFM.SmallFont_Centered_White);
		GUI.Label(new Rect(box.x, box.y + box.height * 0.5f, box.width, box.height * 0.5f), notices[0].title, FontManager.iFM.BigFont_Centered_White);
	}
}
