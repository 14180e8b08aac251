using UnityEngine;

/// <summary>
/// The computer player: picks a target charge, holds the button until it is reached, then releases.
/// </summary>
public class PlayerAI : MonoBehaviour
{
	
	public PlayerManager plrMgr;
	public float evaluatedCharge;
	public bool isAIComplete ;
	
	void Start ()
	{
		
		isAIComplete = false;
		evaluatedCharge = 0.0f;
		Evaluate();
	}
	
	void Awake ()
	{
		isAIComplete = false;
		evaluatedCharge = 0.0f;
		Evaluate();		
	}
	
	void Update ()
	{
		if (GameManager.Instance.myFSM == FSM.State.Panoramic && evaluatedCharge <= 0)
		{
			Evaluate();
		}
		
		
	}
	
	void FixedUpdate ()
	{
        if(GameManager.Instance.myFSM == FSM.State.GamePlaying && !isAIComplete)
		{
		    
			if(plrMgr.charge < evaluatedCharge)
			{
				// Charging starts only after YerOut has begun, which happens when a human player
				// presses first.
				if(GameManager.Instance.isYerOut)
				{
					plrMgr.ButtonDown();
				}
			}
			else
			{
				transform.rigidbody2D.isKinematic = false;
				plrMgr.isCharging = false;
				plrMgr.hasPlayed = true;
				isAIComplete  = true;
			}
		}
	}
	
	public void Evaluate ()
	{   
		float myWidth = GameManager.Instance.PanoramaWidth;
		if (myWidth != 0)
		{
		    float randomOffset = Random.Range(-60.0f,10.0f);
			// Charge scales with terrain width, with maxCharge per 380 units. For example,
			// maxCharge 100 and width 190 give 50, then -60 to +10 is added at random. It is held
			// within maxCharge, the most a cart can charge.
			evaluatedCharge = ((plrMgr.maxCharge / 380.0f) * myWidth) + randomOffset;
			if (evaluatedCharge > plrMgr.maxCharge)
			{
				evaluatedCharge = plrMgr.maxCharge;
			}
	
		}
	}
	
	public void ResetAI ()
	{
		isAIComplete = false;
		evaluatedCharge = 0.0f;	
	}
}
