/*
 * Runs a round-start countdown while the game state is RoundStart. It shows 3, 2, 1 with a tick
 * sound each second, then shows GO, plays the start sound, switches to GamePlaying, shows the game
 * UI and hides the panel one second later.
 */
using UnityEngine;
using System.Collections;

public class CountDown : MonoBehaviour {

	bool isReset;
	int counter = 3;
	
	public UnityEngine.UI.Text txtCountDown;
	public GameObject CountDownPanel;
	public AudioSource soundsSource;
	public AudioClip countSound;
	public AudioClip startSound;

	float timer = 0;
		
	StartMenu _startMenu;
	
	float soundVolume = 0.5f;

	
	void Start () {
		GameObject startMenu = GameObject.FindWithTag("StartMenu");
		if (startMenu) {
			_startMenu = startMenu.GetComponentInChildren<StartMenu>();
		}	
		
		if (_startMenu) {
			// Copies the StartMenu's sound volume onto the audio source. Without a StartMenu, both
			// keep their defaults.
			soundsSource.volume = soundVolume = _startMenu.soundsVol;
		}
	}
	
	void Update () {
		if (GameManager.Instance.myFSM == FSM.State.RoundStart) {
			timer += Time.deltaTime;
			DoCountDown();
		}
		
		if (GameManager.Instance.myFSM == FSM.State.GamePlaying) {
		}
	}
	
	public void DoCountDown() {
		// Counter reset
		if(!isReset && GameManager.Instance.myFSM == FSM.State.RoundStart) {
			counter = 3;
			isReset = true;
			txtCountDown.text = counter.ToString();
			CountDownPanel.SetActive(true);
			soundsSource.PlayOneShot(countSound);
			

		}
		// Countdown FROM
		if (counter >= 1 && isReset) {
			// The timer counts the seconds since the last tick. At 1s counter becomes 2, at 2s it
			// becomes 1, and at 3s it becomes 0 silently. The next call then takes the GO branch.
			if (timer >= 1) {
				counter--;
				timer = 0;
				if (counter > 0) {
					soundsSource.PlayOneShot(countSound);
					txtCountDown.text = counter.ToString();
				}
				
			}
		}
		// Countdown TO
		else {
			txtCountDown.text = "GO";
			soundsSource.PlayOneShot(startSound);
			GameManager.Instance.myFSM = FSM.State.GamePlaying;
			GameManager.Instance.ShowGameUI(true);
			// Clearing isReset lets the next RoundStart restart from 3.
			isReset = false;
			StartCoroutine(DisableText());
		}
	}
	
	IEnumerator DisableText() {
		yield return new WaitForSeconds(1);
		CountDownPanel.SetActive(false);
	}
	
	
}
