/*
 * Controls the menu scene. It shows a logo between fades and holds the rounds and players choices
 * (3 and 1 by default) plus volume settings, all of which GameManager and JukeBox read after the
 * game scene loads. Leaving destroys the listed objects and loads "game" additively, so this
 * object remains and is found by its tag. Volumes persist in PlayerPrefs under "Music Volume" and
 * "Sounds Volume", with defaults 1.0 and 0.85.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class StartMenu : MonoBehaviour
{
	//Be sure to add any game object that exists at time of quit
	public AudioSource myTune;
	/// <summary>
	/// Destroyed just before the additive load; anything from the menu scene not listed here
	/// remains in the game scene.
	/// </summary>
	public GameObject[] ObjectsToDestroy;
	public string version;
	public Text versionUILabel;
	public int rounds;
	public int players;
	
	private GameObject FaderPanel;
	
	public GameObject LogoPanel;
	
	public float musicVol;
	public float soundsVol;
	public Slider musicSlider;
	public Slider soundsSlider;
	
	private bool isLeaving;
	
	
	void Start()
	{
		isLeaving = false;
		versionUILabel.text = version; 
		rounds = 3;
		players = 1;
		LoadSettings();
		myTune.volume = musicVol;
		if (!myTune.isPlaying) {
		myTune.Play();
		}
		StartCoroutine(ShowLogo());
	}
	
	void Awake ()
	{
	
	}
	
	void Update()
	{
		// Fades the tune by 0.1 per frame while leaving.
		if (myTune && isLeaving && myTune.volume > 0 )
		{
			myTune.volume -= 0.1f;
		}
	}
	
	void FixedUpdate ()
	{
	
	}
	
	IEnumerator ShowLogo()
	{
		LogoPanel.SetActive(true );
		Fader.Instance.FadeIn();
		// The logo shows for 2 s, fades out, and 0.6 s later is hidden as the screen fades back
		// in.
		yield return new WaitForSeconds (2.0f);
		Fader.Instance.FadeOut();
		StartCoroutine(HideLogo());
	}
	
	IEnumerator HideLogo()
	{
		yield return new WaitForSeconds (0.6f);
		
		LogoPanel.SetActive(false );
		Fader.Instance.FadeIn();
		
	}
	
	public void SetRounds (int number)
	{
		rounds = number;
	}
	
	public void SetPlayers (int number)
	{
		players = number;
	}
	
	IEnumerator waitMe()
	{
		yield return new WaitForSeconds (1.6f);
			
		foreach(GameObject go in ObjectsToDestroy)
		{
			DestroyObject(go);
		}
		
		Application.LoadLevelAdditive("game");
		// Music volume is restored after the fade-out, since the tune may carry over; the fade
		// stops here.
		isLeaving = false;
		myTune.volume = musicVol;
	}
	
	public void LoadGame ()
	{
		isLeaving = true;
		
		Fader.Instance.FadeOut();
		StartCoroutine (waitMe());
	}
	
	public void QuitGame ()
	{
		isLeaving = true;
		
		StartCoroutine (quitMe());
	}
	
	IEnumerator quitMe()
	{
		Fader.Instance.FadeOut();
		yield return new WaitForSeconds(1.6f);
		Application.Quit();	
	}
	
	public void LoadSettings ()
	{
		musicVol = PlayerPrefs.GetFloat("Music Volume",1.0f);
		soundsVol = PlayerPrefs.GetFloat("Sounds Volume",0.85f);
		
		musicSlider.value = musicVol;
		soundsSlider.value = soundsVol;
	}
	
	public void SaveSettings ()
	{
		// The sliders are written to PlayerPrefs first, then copied into musicVol and soundsVol.
		PlayerPrefs.SetFloat("Music Volume",musicSlider.value);
		PlayerPrefs.SetFloat("Sounds Volume",soundsSlider.value);
		ApplySettings();
	}
	
	void ApplySettings()
	{
        musicVol = musicSlider.value;
        soundsVol = soundsSlider.value;
	}
}
