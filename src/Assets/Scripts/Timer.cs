/*
 * Counts down from a whole number of seconds. Its owner calls Start, then Update each frame, and
 * then OnGUI or TypeableOnGUI to draw the remaining time as minutes:seconds at two fixed
 * positions. outOfTime is set once the time reaches zero.
 */
using UnityEngine;

public class Timer
{

	int duration;

	public bool running = false;
	public bool outOfTime = false;

	int seconds;
	int minutes;
	float currentTime;

	public Timer(int duration)
	{
		this.duration = duration;
	}

	public void Start()
	{
		running = true;
		outOfTime = false;
		currentTime = duration;
	}

	public void OnGUI()
	{
		// minutes and seconds change only in Update, so the label shows 0:00 until the first
		// Update after Start.
		GUI.Label(new Rect(Screen.width * 0.08f, Screen.height * 0.52f, Screen.width * 0.7f, Screen.height * 0.1f), minutes.ToString() + ":" + seconds.ToString("00"), FontManager.iFM.BigFont_Left_Blue);
	}

	public void TypeableOnGUI()
	{
		GUI.Label(new Rect(Screen.width * 0.8f, Screen.height * 0.64f, Screen.width * 0.2f, Screen.height * 0.1f), minutes.ToString() + ":" + seconds.ToString("00"), FontManager.iFM.BigFont_Left_Blue);
	}

	public void Update()
	{
		if (running)
		{
			currentTime -= Time.deltaTime;
			// For example, 75.4 seconds left gives minutes 1 and seconds floor(15.4) = 15, shown
			// as "1:15".
			minutes = Mathf.FloorToInt(currentTime / 60);
			seconds = Mathf.FloorToInt(currentTime - (minutes * 60));

			if (currentTime <= 0)
			{
				outOfTime = true;
			}

		}
	}
}
