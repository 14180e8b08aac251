/*
 * Plays looping music on this object's own AudioSource and one-shot win jingles on soundsSource,
 * with volumes taken from StartMenu. Each Play method first stops the current music, so a win
 * jingle replaces the round song rather than mixing with it.
 */
using UnityEngine;

public class JukeBox : MonoBehaviour
{

	public AudioSource soundsSource;
	public AudioClip panoramicSong;
	public AudioClip inGameSong;
	public AudioClip roundWinSong;
	public AudioClip gameWinSong;
	
	private StartMenu _startMenu;
	
	private float musicVol;
	private float soundVol;

	void Start ()
	{

		GetVolumes();
	}
	
	public void GetVolumes ()
	{
		// Volumes are copied only on the call that first finds the StartMenu; later calls do
		// nothing.
		if (!_startMenu)
		{
			GameObject startMenuGO = GameObject.FindWithTag("StartMenu");
			if (startMenuGO)
			{
				_startMenu = startMenuGO.GetComponentInChildren<StartMenu>();
			}
			
			if (_startMenu)
			{
				audio.volume = musicVol = _startMenu.musicVol;
				soundsSource.volume = soundVol = _startMenu.soundsVol;
			}
		}
	}
	
	void Update ()
	{
	
	}
	
	public void PlayPanoramic ()
	{
		if (audio.isPlaying)
		{
			audio.Stop();
		}
		audio.loop = true;
		audio.clip = panoramicSong;
		audio.Play();
	}
	
	public void PlayRoundWin ()
	{
		if (audio.isPlaying)
		{
			audio.Stop();
		}
		
		soundsSource.PlayOneShot(roundWinSong);
	}
	
	public void PlayGameWin ()
	{
		if (audio.isPlaying)
		{
			audio.Stop();
		}
		soundsSource.PlayOneShot(gameWinSong);
	}
	
	public void PlayIngameSong ()
	{
		if (audio.isPlaying)
		{
			audio.Stop();
		}
		audio.loop = true;
		audio.clip = inGameSong;
		audio.Play();	
		
	}
}
