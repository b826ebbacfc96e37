/*
 * Central MonoBehaviour that holds the game data lists, the active player and enemy, and the menu
 * objects, and drives the flow between screens. A menu is shown by assigning its OnGUI method to
 * CurrentMenuOnGUI, which OnGUI calls every frame, while BackGUIStack records visited menus so
 * they can be returned to. Awake must run before Start, because Start pushes onto the stack that
 * Awake creates, and the static iGM set there is how other classes reach this instance. Login,
 * library reselection and battles run as coroutines that chain web requests or waits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public bool DevAutoLogin;
	[SerializeField]
	public float BattleTimeLength = 5.0f;
	private bool animateBattle = false;
	public int HealthPointFactor;
	public float dmgFactor;
	public List<Library> Libraries;
	public List<Player> Players;
	public List<Enemy> Enemies;
	public List<Mission> Missions;
	public List<Question> Questions;
	
	public List<HighScore> LocalHighScore;
	public List<HighScore> NationalHighScore;
	
	public Player player;
	public Enemy enemy;
	/// <summary>
	/// Set in Awake. Other classes reach the manager through this, for example
	/// GameManager.iGM.player.
	/// </summary>
	public static GameManager iGM;
	

	
	public int PlayerRankingLocal;
	public int PlayerRankingNational;
	
	public LoginMenu loginMenu;
	public LoggingInMenu loggingInMenu;
	public SelectAvatarMenu selectAvartarMenu;
	public VelcomeMessageMenu velcomeMessageMenu;
	public MainMenu mainMenu;
	public SelectMissionMenu selectMissionMenu;
	public MissionQuestionMenu missionQuestionMenu;
	public MissionAnswerMenu missionAnswerMenu;
	public AvatarProfileMenu avatarProfileMenu;
	public ExpiredTrialMenu expiredTrialMenu;
	public MissionTypableAnswerMenu missionTypableAnswerMenu;
	public AvatarTrophyMenu avatarTrophyMenu;
	public HighScoreMenu highscoreMenu;
	public AvatarCreationMenu avatarCreationMenu;
	public DataMenu dataMenu;
	public SelectLibraryMenu selectLibraryMenu;
	public AchievementMenu achievementMenu;

	
	
	public PopUpBuilder popUpBuilder;
	
	public Battle battleSystem;
	
	public CreditsMenu creditsMenu;
	
	public Timer timer;
	
	public delegate void MenuOnGUI();
	
	
	/// <summary>
	/// The top entry is the menu currently shown. BackToMainMenu pops it and shows whatever lies
	/// beneath.
	/// </summary>
	public Stack<MenuOnGUI> BackGUIStack;
	public MenuOnGUI CurrentMenuOnGUI;

	
	//sets references to itself and creates the back stack
	void Awake()
	{
		// The stack must exist before Start pushes the login menu onto it.
		BackGUIStack	=	new Stack<MenuOnGUI>();
		
		// The first avatar and the first enemy are the defaults, so both lists need at least one
		// entry.
		player	= Players[0];
		enemy = Enemies[0];
		
		iGM = this;
		
		UniLoginSuccess=false;
		
		// These two menus are constructed here, unlike the other menu fields.
		avatarCreationMenu=new AvatarCreationMenu();
		selectLibraryMenu=new SelectLibraryMenu();

		battleSystem.init();



	}

	//starts on the login menu
	void Start()
	{
		CurrentMenuOnGUI = new MenuOnGUI(loginMenu.OnGUI);
		BackGUIStack.Push(new MenuOnGUI(loginMenu.OnGUI));
	}
	
	/// <summary>
	/// Reset in Awake and read by SignIn after the UniLoginHandler.Login coroutine, to choose
	/// between continuing and showing the incorrect-login popup.
	/// </summary>
	public bool UniLoginSuccess;
	
	//calls the current OnGUI method defined by whichever menu is currently being used
	void OnGUI() 
	{	
		// The current menu draws first and the pop-up builder draws last, so pop-ups appear on
		// top. Comparing against a freshly built delegate works because delegate equality checks
		// the target and the method, not the instance.
		CurrentMenuOnGUI();

		//do these functions during mission
		if(CurrentMenuOnGUI == new MenuOnGUI(missionQuestionMenu.OnGUI) || CurrentMenuOnGUI == new MenuOnGUI(missionAnswerMenu.OnGUI))
		{
			if(timer != null)
				timer.OnGUI();
		}
		else if(CurrentMenuOnGUI == new MenuOnGUI(missionTypableAnswerMenu.OnGUI))
		{
			if(timer != null)
				timer.TypeableOnGUI();
		}
		
		popUpBuilder.OnGUI();
	}

	void OnEnable()
	{
		selectAvartarMenu.OnEnable();
		creditsMenu.OnEnable();

	}

	void OnDisable()
	{
		selectAvartarMenu.OnDisable();
		creditsMenu.OnDisable();
	}

	void Update ()
	{
		if(CurrentMenuOnGUI == new MenuOnGUI(selectAvartarMenu.OnGUI))
		{
			selectAvartarMenu.Update();
		}

		battleSystem.Update();
		if(timer != null)
		{
			timer.Update();
		// The timeout is acted on only on the question and answer menus. PlayBattle sets timer to
		// null before its first yield, which runs inside StartCoroutine, so the battle is started
		// only once.
		if(timer.outOfTime)
			{
			if(CurrentMenuOnGUI == new MenuOnGUI(missionAnswerMenu.OnGUI) || CurrentMenuOnGUI == new MenuOnGUI(missionQuestionMenu.OnGUI))
			{
				StartCoroutine(PlayBattle (false));
				}
			}
		}
	}

	
	/// <summary>
	/// The credits screen is not pushed onto the back stack, and leaving it goes straight to the
	/// login menu.
	/// </summary>
	public void ToCredits()
	{
		CurrentMenuOnGUI = new MenuOnGUI (creditsMenu.OnGUI);
	}

	public void LeaveCredits()
	{		
		CurrentMenuOnGUI = new MenuOnGUI (loginMenu.OnGUI);
	}
	
	//starts the coroutine that does all the webrequests to login and set up the player
	public void LoginPlayer()
	{
		StartCoroutine(SignIn());
	}

	//starts the webrequest to create the player
	public void CreatePlayer()
	{
		StartCoroutine(DjangoHandler.CreatePlayer(loginMenu.loginName, iGM.player.AvatarId, iGM.player.Name, iGM.player.library.id));
	}

	/// <summary>
	/// Each step waits for the previous one. Progress is saved before the library changes, and a
	/// new mission and enemy are picked only after the reselect request finishes.
	/// </summary>
	public IEnumerator ReselectLibrary()
	{
		//save the players progress
		yield return iGM.StartCoroutine(DjangoHandler.SavePlayerProgress());
		
		yield return iGM.StartCoroutine(DjangoHandler.ReselectLibrary(player.library.id));
		
		SetupMissionAndEnemy();
		
		selectLibraryMenu.LibraryReselectComplete();
	}
	
	//this sets the gm's avatar selection and sets the menu to the creation menu
	public void SelectAvatar(int number)
	{		
		// The chosen Players entry becomes the active player, and its index is stored as AvatarId.
		// For a user who is already registered, a mission and enemy are set up at once.
		player=Players[number];
		player.AvatarId=number;
		CurrentMenuOnGUI	=	new MenuOnGUI(avatarCreationMenu.OnGUI);
		BackGUIStack.Push(new MenuOnGUI(avatarCreationMenu.OnGUI));
		player.SetAttributes();
		if(DjangoHandler.UserRegistered)
			SetupMissionAndEnemy();
	}

	
	
	//choose a random mission, then pick an enemy randomly, then set the health
	public void SetupMissionAndEnemy()
	{
		Debug.LogWarning("SetupMissionAndEnemy");
		// Picks a mission uniformly at random (Range excludes its upper bound). Enemy health is
		// level + 100, so level 5 gives 105. With no missions, a popup sends the player to library
		// selection in reselect mode.
		if(Missions.Count != 0)
		{
		player.CurrentMission = Missions[UnityEngine.Random.Range(0, Missions.Count)];
		player.CurrentMission.SetUp();	
		player.CurrentMission.ResetQuestions();
		

		int enemynum = UnityEngine.Random.Range(0, Enemies.Count);
		player.CurrentMission.EnemyId = Enemies[enemynum].Id;
		enemy = Enemies[enemynum];
		enemy.EnemyHealth = player.Level + 100;
		}
		else
		{
			Debug.LogError("No missions found for library");
			string[] buttontexts = {Localization.Text("no-missions-reselect")};
			PopUpBuilder.pB.Open(Localization.Text("no-missions-header"), Localization.Text("no-missions-text"), buttontexts, () => {
				iGM.CurrentMenuOnGUI = new MenuOnGUI(iGM.selectLibraryMenu.OnGUI); 
				iGM.selectLibraryMenu.reselectLibrary=true;
			});
		}
	}

	public void ReselectAvatar(int number)
	{
		// copy player
		Players[number].achievementIDs = player.achievementIDs;
		Players[number].achievementIDstring = player.achievementIDstring;
		Players[number].achievementVals = player.achievementVals;
		Players[number].Agility = player.Agility;
		Players[number].Appearance = player.Appearance;
		Players[number].Brain = player.Brain;
		Players[number].CurrentMission = player.CurrentMission;
		Players[number].CurrentMissionComplete = player.CurrentMissionComplete;
		Players[number].Experience = player.Experience;
		Players[number].LatestLevelledAttrib = player.LatestLevelledAttrib;
		Players[number].Level = player.Level;
		Players[number].levelUp = player.levelUp;
		Players[number].library = player.library;
		Players[number].MissionProgress = player.MissionProgress;
		Players[number].Name = player.Name;
		Players[number].Score = player.Score;
		Players[number].Strength = player.Strength;
		Players[number].UniLoginUsername = player.UniLoginUsername;
		Players[number].numMissions = player.numMissions;
		Players[number].currentMissionId = player.currentMissionId;

		player = Players[number];

		player.AvatarId=number;

		StartCoroutine(DjangoHandler.SavePlayerProgress());
	}
	
	
	//choose a new mission based on weights, then pick an enemy randomly, then set the health
	//and any associated level up pop ups
	public void SelectNewMission()
	{
		if(timer != null)
				timer.running = false;
		player.MissionProgress = 0;
		
		
		
		
		// Weighted pick: rand lies in 1..total, and the first mission whose running weight sum
		// reaches rand wins. With weights 2, 1, 3, rand 1–2 gives index 0, rand 3 gives index 1
		// and rand 4–6 gives index 2.
		int total = 0;
		foreach (Mission mission in Missions)
		{
			Debug.Log (mission.ShortName);
			total += mission.Weight;
		}

		int rand = UnityEngine.Random.Range(1, total+1);
	
		int cumWeight = 0;
		int currentMission = 0;
		

		foreach(Mission mission in Missions)
		{
			cumWeight += mission.Weight;
			if(cumWeight >= rand)
			{
				break;
			}
			currentMission++;
		}
		
		if (Missions.Count != 1 && player.CurrentMission != null)
		{
			// The draw is repeated until the mission differs from the current one, except when
			// only one mission exists.
			while(player.CurrentMission.Id == Missions[currentMission].Id)
			{
				rand = UnityEngine.Random.Range(1, total+1);
				
				
				cumWeight = 0;
				currentMission = 0;
				
				foreach(Mission mission in Missions)
				{
					cumWeight += mission.Weight;
					if(cumWeight >= rand)
					{
						break;
					}
					currentMission++;
				}
			}
		}

		int rand2 = UnityEngine.Random.Range(0, Enemies.Count);
		
		// player.CurrentMission is still the previous mission here, so the enemy is redrawn until
		// it differs from that mission's enemy. This happens only when there is more than one
		// enemy.
		if(player.CurrentMission != null && Enemies.Count != 1)
		{
			while (player.CurrentMission.EnemyId == Enemies[rand2].Id)
			{
				rand2 = UnityEngine.Random.Range(0, Enemies.Count);
			}
		}
		else
			rand2 = UnityEngine.Random.Range(0, Enemies.Count);
		
		player.CurrentMission =  Missions[currentMission];
		player.CurrentMission.EnemyId = Enemies[rand2].Id;
		player.CurrentMission.SetUp();	
		enemy = Enemies[rand2];
		enemy.EnemyHealth = player.Level + 100;
		
		// The level-up popup shows only after a completed mission with a pending level-up, and the
		// flag is then cleared.
		if(player.levelUp == true && player.CurrentMissionComplete)
		{
			
			Debug.Log ("Level Up!");
			
			LevelUpPopUp levelUpPopUp = new LevelUpPopUp(Localization.Text("Level-Up-Headline"), 
			                                             Localization.Text("Level-Up-Text"), player.LatestLevelledAttrib, player.Level, null);
			
			PopUpBuilder.pB.Open(levelUpPopUp);
			player.levelUp = false;
		}

		player.CurrentMissionComplete = false;

		CurrentMenuOnGUI	=	new MenuOnGUI (mainMenu.OnGUI);
		BackGUIStack.Push (new MenuOnGUI(mainMenu.OnGUI));

		player.CurrentMission.ResetQuestions();
		// Progress is saved after the new mission, enemy and menu are set.
		StartCoroutine(DjangoHandler.SavePlayerProgress());
	}
	
	//this determines what happens on the local player's machine during login attempts
	IEnumerator SignIn()
	{
		
		// This one popup object stays open through the login steps, and its message and headline
		// are updated as each request finishes.
		PopUp loginStatusPopUp = new PopUp(Localization.Text("login-headline"),Localization.Text("login-LoggingIn"));
		
		
		PopUpBuilder.pB.Open(loginStatusPopUp);
		
		//sends a webrequest to the server to see if the user has a local player on the server
		//server will set a bool accordingly
		yield return StartCoroutine(DjangoHandler.CheckUsername(loginMenu.loginName));
		
		if(DjangoHandler.UserRegistered == false)
		{
			loginStatusPopUp.message = "Registrerer...";
			Debug.Log ("User is not registered...");
			//if the player doesn't have a local user, it attempts to create one
			yield return StartCoroutine(DjangoHandler.SetupUniloginLicense(loginMenu.loginName));
		}

		
		// Avatars and libraries are downloaded after the login attempt whether or not it
		// succeeded.
		yield return StartCoroutine(UniLoginHandler.Login(loginMenu.loginName, loginMenu.loginPassword));
		loginStatusPopUp.message = Localization.Text("update-message");
		loginStatusPopUp.headline = Localization.Text("update-headline");
		
		yield return StartCoroutine(DjangoHandler.DownloadOrUpdateAvatars());
		
		
		yield return StartCoroutine(DjangoHandler.GetLibraries());
		
		if(UniLoginSuccess == true)
		{
			if( DjangoHandler.UserRegistered == true )
				{
				
				loginStatusPopUp.message = Localization.Text("login-GettingPlayer");
				
				yield return StartCoroutine(DjangoHandler.GetRegisteredPlayerDetails());

				loginStatusPopUp.message = Localization.Text("login-GettingMission");
				yield return StartCoroutine(DjangoHandler.GetMissionForLibrary(player.library.id));
				
				loginStatusPopUp.message = Localization.Text("login-GettingQuestions");

				yield return StartCoroutine(DjangoHandler.GetQuestionsForAllMissions());

				// The loading popup is closed only when the library has missions.
				if(Missions.Count != 0)
				{
					SelectNewMission();

					popUpBuilder.Close();
				}
			}
			else
				{
				popUpBuilder.Close();

				// A new user goes to avatar selection with a story popup, and their login name is
				// stored on the player.
				CurrentMenuOnGUI = new MenuOnGUI(selectAvartarMenu.OnGUI);
				BackGUIStack.Push(new MenuOnGUI(selectAvartarMenu.OnGUI));

				player.UniLoginUsername = loginMenu.loginName;

				popUpBuilder.Open(Localization.Text("story-popup-header"), Localization.Text("story-popup-text"), new string[] {Localization.Text("story-popup-ok")});
				}
		}
		else
		{
			popUpBuilder.Close();
			
			popUpBuilder.Open(Localization.Text("login-incorrect-popup-header"),Localization.Text("login-incorrect-popup-text"), 
			                            new string[] {Localization.Text("login-incorrect-popup-button")});
		}
		
		yield return null;
	}

	public void LogOutInsideGame()
	{
		// Registration state, the whole back stack and the typed credentials are cleared. The
		// login menu is shown without being pushed, unlike Start, which pushes it.
		DjangoHandler.UserRegistered=false;
		DjangoHandler.DjangoPlayerId=0;
		BackGUIStack.Clear();
		loginMenu.loginName = string.Empty;
		loginMenu.loginPassword = string.Empty;
		CurrentMenuOnGUI=new MenuOnGUI(loginMenu.OnGUI);
	}
	//This returns the user to the avatar selection screen so they may continue their story
	public void ToAvatarReselectProfile()
	{
		// The reselect flag is set and the avatar menu is shown without being pushed.
		selectAvartarMenu.IsReSeleting=true;
		CurrentMenuOnGUI = new MenuOnGUI(selectAvartarMenu.OnGUI);
	}

	public void ToAvatarProfile()
	{
		
		CurrentMenuOnGUI=new MenuOnGUI(avatarProfileMenu.OnGUI);
		BackGUIStack.Push(new MenuOnGUI (avatarProfileMenu.OnGUI));
	}
	
	public void BackToMainMenu()
	{
		// Needs at least two stack entries. Stack.Pop or Peek throws on an empty stack.
		GameManager.iGM.BackGUIStack.Pop();
		GameManager.iGM.CurrentMenuOnGUI = GameManager.iGM.BackGUIStack.Peek();
	}
	
	public void ContinueMission()
	{
		CurrentMenuOnGUI=new MenuOnGUI(selectMissionMenu.OnGUI);		
		BackGUIStack.Push(new MenuOnGUI (selectMissionMenu.OnGUI));
	}
	
	/// <summary>
	/// The whole battle runs 0.2 s plus BattleTimeLength, so 5.2 s with the default of 5.0. After
	/// that the mission advances and the battle status is cleared.
	/// </summary>
	IEnumerator PlayBattle(bool answerCorrect)
	{
		//Stop the timer
		timer = null;
		battleSystem.SetBattleStatus(true, answerCorrect);
		yield return new WaitForSeconds(0.2f);
		battleSystem.StartParticles();
		yield return new WaitForSeconds(BattleTimeLength);
		
		//Continue with advancing the mission
		player.CurrentMission.Advance(answerCorrect);
		battleSystem.SetBattleStatus(false, false);
	}
	
	public void AnswerCorrect()
	{
		StartCoroutine( PlayBattle(true));
	}
	
	public void AnswerWrong()
	{
		StartCoroutine( PlayBattle(false));
	}
	
	
	
	public void StartMission()
	{
		//Set the current menu and enter it in the stack
		CurrentMenuOnGUI	= new MenuOnGUI(selectMissionMenu.OnGUI);
		BackGUIStack.Push(new MenuOnGUI(selectMissionMenu.OnGUI));
	}
	
	public void ViewQuestions()
	{
		// Starts the timer only if one exists and is not already running.
		if(timer != null && !timer.running)
			timer.Start();
		
		CurrentMenuOnGUI = new MenuOnGUI(missionQuestionMenu.OnGUI);
		BackGUIStack.Push (new MenuOnGUI(missionQuestionMenu.OnGUI));
	}
	
	
	public void ViewAnswers()
	{
		// Multiple-choice answers reset the per-answer wrong flags and HasAnswered before the
		// answer menu shows. Other question types use the typable-answer menu.
		if (GameManager.iGM.player.CurrentMission.currentQuestion.questionType == Question.QuestionType.MultipleChoice)
		{
			//Set the variables for the animation
			for(int i = 0; i < missionAnswerMenu.AnsweredWrong.Length; i++)
			{
				missionAnswerMenu.AnsweredWrong[i] = false;
			}
			
			//Setting the current menu and adding it to the back stack
			CurrentMenuOnGUI = new MenuOnGUI(missionAnswerMenu.OnGUI);
			missionAnswerMenu.HasAnswered = false;
			BackGUIStack.Push(new MenuOnGUI(missionAnswerMenu.OnGUI));
		}
		else 	//typable answer
		{
			CurrentMenuOnGUI = new MenuOnGUI(missionTypableAnswerMenu.OnGUI);
			BackGUIStack.Push(new MenuOnGUI(missionTypableAnswerMenu.OnGUI));
		}
	}
	
	public void ToHighScore()
	{
		CurrentMenuOnGUI = new MenuOnGUI(highscoreMenu.OnGUI);
		// The menu appears right away while the high-score request runs in the background.
		StartCoroutine(DjangoHandler.GetHighscores());
		BackGUIStack.Push(new MenuOnGUI(highscoreMenu.OnGUI));		
	}
	
	public void ToAchievementMenu()
	{
		CurrentMenuOnGUI = new MenuOnGUI(achievementMenu.OnGUI);
		BackGUIStack.Push(new MenuOnGUI(achievementMenu.OnGUI));
	}
	
	public void LogOut()
	{
		// Pushes the login menu on top of the existing stack without clearing it, unlike
		// LogOutInsideGame.
		CurrentMenuOnGUI = new MenuOnGUI(loginMenu.OnGUI);
		BackGUIStack.Push(new MenuOnGUI(loginMenu.OnGUI));
	}	

}
