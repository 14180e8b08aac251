using UnityEngine;

public class FSM : MonoBehaviour {
	
	/// <summary>
	/// Game states, read and set through GameManager.Instance.myFSM by the level scripts.
	/// </summary>
	public enum State{
		Menu,
		TerrainMaking,
		GameStart,
		GamePlaying,
		GameEnd,
		CountDown,
		RoundStart,
		RoundEnd,
		Panoramic
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
