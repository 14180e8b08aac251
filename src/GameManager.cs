/*
 * Runs a match of rounds between two carts. Start reads the round count and player count from a
 * StartMenu object left over from the menu scene, parks both players and calls CreateLevel, which
 * resets the carts, advances the round counter and builds terrain in the TerrainMaking state.
 * MainCamera's panorama then calls StartLevel, which activates the players in RoundStart. During
 * GamePlaying, Update marks each cart done once it has launched and come to rest, and UpdateScores
 * awards the round when both are done. GoOn, from the winner panel, either reopens the menu or
 * fades and builds the next level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{

	/// <summary>
	/// Filled on first use of Instance by a scene search; other scripts reach this manager only
	/// through that property.
	/// </summary>
	private static GameManager instance;
	private StartMenu _startMenu;

	public bool isCPU;

	public int PanoramaWidth;

    public GameObject adGO;

	public GameObject player1;
	public GameObject player2;
	public GameObject MainMenu;
	public GameObject GameButtons;
	public GameObject pnlRoundNumber;

	public int scorePlr1;
	public int scorePlr2;
	public Text score1;
	public Text score2;
	public Text GameState;
	public Text roundNumber;
	public int round;
	public GameObject winnerPanel;
	public Text winner;
	public GameObject theWinner;


	private TerraGen TG;
	private PlayerManager plr1Mgr;
	private PlayerManager plr2Mgr;
	private PlayerAI plrAI;
	private JukeBox myJukeBox;

	public bool isYerOut;
	private bool isShuttingDown;
	
	/// <summary>
	/// Current phase; MainCamera and PlayerAI read it every frame to pick their behaviour.
	/// </summary>
	public FSM.State myFSM;
	public int roundsToPlay = 3;
	private bool isPlaying;
	
	public delegate void OnChangeFSMEvent (FSM.State myFSM);
	public event OnChangeFSMEvent FSMChanged;
	
    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
               instance = GameObject.FindObjectOfType(typeof(GameManager)) as GameManager;
            }
            return instance;
        }
    }
	
	void Start ()
	{
		Fader.Instance.FadeIn();
		isShuttingDown = false;
		
		GameObject startMenuGO = GameObject.FindWithTag("StartMenu");
		if (startMenuGO)
		{
			_startMenu = startMenuGO.GetComponentInChildren<StartMenu>();
		}
		
		if (_startMenu)
		{
			// Picking one player hands player2 to PlayerAI. Without a StartMenu, the inspector
			// values of roundsToPlay and isCPU stay in force.
			roundsToPlay = _startMenu.rounds;
			if (_startMenu.players == 1)
			{
				isCPU = true;
			}	
		}
		
		TG = GetComponentInChildren<TerraGen>();
		myJukeBox = GetComponentInChildren<JukeBox>();
		plr1Mgr = player1.GetComponentInChildren<PlayerManager>();
		plr2Mgr = player2.GetComponentInChildren<PlayerManager>();
		plrAI = player2.GetComponentInChildren<PlayerAI>();
		
		if (isCPU)
		{
			plrAI.enabled = true;
		}
		// Both carts stay inactive through terrain making and the panorama; StartLevel turns them
		// back on.
		player1.SetActive(false);
		player2.SetActive(false);
		CreateLevel();
	}
	
	void Awake ()
	{

	}

	void Update ()
	{
		if (isPlaying || myFSM == FSM.State.GamePlaying)	{
			// A cart is done once it is alive, has launched (hasPlayed), is grounded, has x speed
			// below 1 and has no charge left to spend.
			if (plr1Mgr.isAlive == true && plr1Mgr.isFlying == false && plr1Mgr.hasPlayed && plr1Mgr.speed < 1 && plr1Mgr.charge <= 0) {
				plr1Mgr.isDone = true;
			}
			
			if (plr2Mgr.isAlive == true && plr2Mgr.isFlying == false && plr2Mgr.hasPlayed && plr2Mgr.speed < 1 && plr2Mgr.charge <= 0 ) {
				plr2Mgr.isDone = true;
			}
			
			UpdateScores();
		}
		
		if (myFSM == FSM.State.Panoramic)	{
			pnlRoundNumber.SetActive(true);	
		} else {
			pnlRoundNumber.SetActive(false);
		}

		switch (myFSM)
		{
			case FSM.State.Menu:
			break;
			case FSM.State.GameStart:
			break;
		}
		
		// Volume drops 0.1 per frame after QuitGame, so it goes from full to silent in about ten
		// frames.
		if (isShuttingDown && audio.volume > 0)
		{
			audio.volume -= 0.1f;
		}
	}

	void FixedUpdate ()
	{

	}

	public void StartGame()
	{
		scorePlr1 = scorePlr2 = 0;
		// Round starts at 0 because CreateLevel increments it, so the first level is round 1.
		round = 0;	
		score1.text = scorePlr1.ToString();
		score2.text = scorePlr2.ToString();
		CreateLevel();
	}
	
	public void StartGameDelayed()
	{
		StartCoroutine(IEStartGame());
	}
	
	IEnumerator IEStartGame()
	{
		Fader.Instance.FadeOutIn();
		yield return new WaitForSeconds(1.5f);
		StartGame();
	}

	public void CreateLevel()
	{
		myFSM = FSM.State.TerrainMaking;
		
		plr1Mgr.Reset();
		plr2Mgr.Reset();
		
		round++;
		roundNumber.text = "round " + round.ToString();
		// SendMessage reaches PlayerAI.ResetAI, which clears evaluatedCharge so the AI evaluates
		// again during the next panorama.
		player2.SendMessage("ResetAI");
		myJukeBox.GetVolumes();
		myJukeBox.PlayPanoramic();
		TG.CreateNewTerrain();
		HideUI();
	}
	
	public void StartLevel()
	{
		myFSM = FSM.State.RoundStart;
		myJukeBox.PlayIngameSong();
		theWinner = null;
		player1.SetActive(true);
		player2.SetActive(true);
		isYerOut = false;
	}
	
	void UpdateScores ()
	{
		if (plr1Mgr.isDone && plr2Mgr.isDone)
		{
			// The alive cart further right wins. For example, player1 stopping at x 40 and player2
			// at x 35, both alive, gives player1 the point. A dead leader falls through to the
			// survival checks, and equal positions with both carts alive score nobody.
			if (plr1Mgr.lastPos.x > plr2Mgr.lastPos.x && plr1Mgr.isAlive)
			{
				scorePlr1++;
				theWinner = player1;			
			}
			else if (plr2Mgr.lastPos.x > plr1Mgr.lastPos.x && plr2Mgr.isAlive)
			{
				scorePlr2++;
				theWinner = player2;
			}
			
			// Otherwise survival alone scores, so a round is worth one point at most.
			else if (plr1Mgr.isAlive && plr2Mgr.isAlive == false)
			{
				scorePlr1++;
				theWinner = player1;			
			}
			else if (plr2Mgr.isAlive && plr1Mgr.isAlive == false)
			{
				scorePlr2++;
				theWinner = player2;
			}
			
			isPlaying = false;
			myFSM = FSM.State.RoundEnd;
			
			score1.text = scorePlr1.ToString();
			score2.text = scorePlr2.ToString();
			
			
			// The match ends once a score exceeds half of roundsToPlay. With 3 rounds, a score of
			// 2 gives 2 > 1 and ends it, while 1 gives 1 > 2 and does not. With 5 rounds, 3 wins
			// are needed.
			if (scorePlr1 > roundsToPlay - scorePlr1 || scorePlr2 > roundsToPlay - scorePlr2)
			{
				myFSM = FSM.State.GameEnd;
				ShowGameWinner();
				
			}
			else
			{
				ShowRoundWinner();
			}
			
		}
	}
	
	public void ShowMenu(bool action)
	{
		if (MainMenu)
		{
			MainMenu.SetActive(action);
		}
	}
	
	void ShowRoundWinner()
	{
		winnerPanel.SetActive(true);
		// If both carts died, the panel says there is no winner and no jingle plays.
		if (plr1Mgr.isAlive || plr2Mgr.isAlive)
		{
			winner.text = theWinner.name + " wins the round!";
			myJukeBox.PlayRoundWin();
		}
		else
		{
			winner.text = "there is no winner...";
		}
	}
	
	public void GoOn()
	{
		// An interstitial ad shows after odd rounds (1, 3, 5…), and only when a MyInterstitial
		// instance exists.
		if (MyInterstitial.Instance && round %2 != 0)	{
			MyInterstitial.Instance.ShowAD();
		}
		
		StartCoroutine(DelayedGoOn());
	}
	
	IEnumerator DelayedGoOn()
	{
		// At GameEnd only the menu reappears. At RoundEnd the screen fades and the next level is
		// built after 1 s.
		if (myFSM == FSM.State.GameEnd)
		{
			ShowMenu(true);
		}
		
		if (myFSM == FSM.State.RoundEnd)
		{
			Fader.Instance.FadeOutIn();
			yield return new WaitForSeconds(1.0f);
			
			CreateLevel();
		}
	}
	
	
	void ShowGameWinner ()
	{
		winnerPanel.SetActive(true);
		myJukeBox.PlayGameWin();
		winner.text = theWinner.name + " wins the game!";
	}
	
	public void ShowNewGame ()
	{
		if (GameButtons)
			GameButtons.SetActive(false);
		if (MainMenu)
			MainMenu.SetActive(false);
	}
	
	public void ShowGameUI (bool action)
	{
		if (GameButtons)
		{
			foreach (Transform child in GameButtons.transform)
			{
				child.gameObject.SetActive(action);
				
				// In CPU games the control named Button2 is kept hidden even when action is true.
				if (child.gameObject.name == "Button2" && isCPU)
				{
					child.gameObject.SetActive(false);
				}
			}
			GameButtons.SetActive(action);		
			
		}
	}
	
	public void HideUI ()
	{
		foreach (Transform child in GameButtons.transform)
		{
			child.gameObject.SetActive(false);
		}
		GameButtons.SetActive(false);
		
		if (MainMenu)
		{
			MainMenu.SetActive(false);
		}
	}
	
	public void QuitGame ()
	{
		isShuttingDown = true;
		StartCoroutine (quitMe());
	}
	
	IEnumerator quitMe()
	{
		Fader.Instance.FadeOut();
		yield return new WaitForSeconds(1.6f);
		Application.LoadLevel("menu");		
	}
	
	/// <summary>
	/// Only the first press in a round starts the timer, and StartLevel clears isYerOut again.
	/// PlayerAI presses only once isYerOut is set, so the AI starts charging after the human does.
	/// </summary>
	public void YerOut ()
	{
		if (isYerOut == false)
			StartCoroutine(IEYerOut());
	}

	IEnumerator IEYerOut ()
	{
		isYerOut = true;
		yield return new WaitForSeconds(3.5f);
		// After 3.5 s both carts are released with whatever charge they have built.
		ShowGameUI(false);
		plr1Mgr.ButtonUp();
		plr2Mgr.ButtonUp();
	}

}
