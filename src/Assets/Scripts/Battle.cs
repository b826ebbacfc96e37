using UnityEngine;
using System;

//draws the agent against the enemy in the battle area of the mission screens;
//during a battle the side that scores attacks and the hit shows on the other side
[Serializable]
public class Battle
{
	public Texture HitTexture;
	public float AttackDistance = 0.2f;		// part of the screen's width the attacker moves
	public float AttackSpeed = 6f;

	private bool battling;
	private bool answerCorrect;
	private bool showHit;
	private float attack;					// 0 at rest, 1 at the other side

	public void init()
	{
		battling = false;
		showHit = false;
		attack = 0;
	}

	public void SetBattleStatus(bool battling, bool answerCorrect)
	{
		this.battling = battling;
		this.answerCorrect = answerCorrect;
		if (!battling)
			showHit = false;
	}

	public void StartParticles()
	{
		showHit = true;
	}

	public void Update()
	{
		attack = Mathf.Lerp(attack, battling ? 1f : 0f, Time.deltaTime * AttackSpeed);
	}

	public void OnGUI()
	{
		float agentX = Screen.width * 0.01f;
		float enemyX = Screen.width * 0.52f;

		if (battling && answerCorrect)
			agentX += Screen.width * AttackDistance * attack;
		else if (battling)
			enemyX -= Screen.width * AttackDistance * attack;

		Rect agent = new Rect(agentX, Screen.height * 0.113f, Screen.width * 0.46f, Screen.height * 0.295f);
		Rect enemy = new Rect(enemyX, Screen.height * 0.113f, Screen.width * 0.46f, Screen.height * 0.295f);

		GUI.DrawTexture(agent, GameManager.iGM.player.AvatarFullbody, ScaleMode.ScaleToFit);
		GUI.DrawTexture(enemy, GameManager.iGM.enemy.AvatarFullbody, ScaleMode.ScaleToFit);

		if (showHit)
			GUI.DrawTexture(answerCorrect ? enemy : agent, HitTexture, ScaleMode.ScaleToFit);
	}
}
