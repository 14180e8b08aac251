/*
 * Moves the camera according to GameManager.myFSM each frame. It holds at offsetX while terrain is
 * made, sweeps right and back during Panoramic, follows the leading cart in RoundStart and
 * GamePlaying, and eases toward the winner at RoundEnd and GameEnd. Easing uses Vector3.Lerp with
 * rate Time.deltaTime * deltaCam. The sweep ends by calling GM.StartLevel, which is what moves the
 * game out of Panoramic.
 */
using UnityEngine;

public class MainCamera : MonoBehaviour
{
	public GameManager GM;
	public int terrainWidth;
	public GameObject Player1;
	public GameObject Player2;
	public float distance;
	public Vector3 focus;
	public float offsetX;
	
	public float cameraY = 28.0f;

	
	
	private bool isPanoramic;
	private bool reversePanoramic;

	private PlayerManager plr1Mgr;
	private PlayerManager plr2Mgr;
	/// <summary>
	/// Starts at 0 and is set to 25 only in DoDynamics. While it is 0, Lerp leaves the camera where
	/// it is.
	/// </summary>
	private float deltaCam;
	
	public int screenXMid;
	public float spaceXMid;
	
	public int leaderScreenX;
	
	void Start ()
	{
		
	}
	
	void Awake ()
	{
		GM.FSMChanged += FSMChanged;
	}
	
	void FSMChanged (FSM.State SM)
	{
	}

	void FixedUpdate ()
	{
		if(Input.GetKey("p")) 
		{
		}
		
		// The PlayerManagers are fetched lazily here; DoDynamics does no following until plr1Mgr
		// is found.
		if (!plr1Mgr || !plr2Mgr)
		{
			plr1Mgr = Player1.GetComponentInChildren<PlayerManager>();
			plr2Mgr = Player2.GetComponentInChildren<PlayerManager>();
		}
	}
	
	public void Update ()
	{		
		// offsetX is recomputed on every frame on which it is still exactly 0.
		if (offsetX == 0)
		{
			CalculateOffsetX();
		}
	
		switch (GM.myFSM)
		{
			case FSM.State.TerrainMaking:
			focus = new Vector2(offsetX, cameraY);
			transform.position = focus;
			break;
			
			case FSM.State.Panoramic:
			DoPanoramic();
			break;
			
			case FSM.State.GamePlaying:
			DoDynamics();
			break;
			
			case FSM.State.RoundStart:
			DoDynamics();
			break;
			
			case FSM.State.GameEnd:
			if (GameManager.Instance.theWinner)
			{
				focus = new Vector2((GameManager.Instance.theWinner.transform.position.x + offsetX) - 5, cameraY);			
			}
			// Aims 5 units left of the winner, shifted by offsetX. For example, a winner at x 70
			// with offsetX 10 gives focus x 75.
			transform.position = Vector3.Lerp( transform.position, focus, Time.deltaTime * deltaCam);
			break;
			
			case FSM.State.RoundEnd:
			if (GameManager.Instance.theWinner)
			{
				focus = new Vector2((GameManager.Instance.theWinner.transform.position.x + offsetX) - 5, cameraY);
			}
			transform.position = Vector3.Lerp( transform.position, focus, Time.deltaTime * deltaCam);
			break;
		}

	}
	
	
	public void DoDynamics ()
	{
		float P1posX = Player1.transform.position.x;
		float P2posX = Player2.transform.position.x;
		
		screenXMid = Screen.width / 2;
		spaceXMid = GetMidScreenSpaceCoord (screenXMid);
		
		if (plr1Mgr)
		{		
		
			if (!plr1Mgr.isDone && !plr2Mgr.isDone)
			{
				// While both carts run, the camera follows the one further right. If that cart is
				// still left of the world x at screen centre, the camera returns to offsetX and
				// deltaCam becomes 25. Otherwise the camera centres on the cart.
				if (P1posX >= P2posX)
				{
					distance = P1posX - P2posX;
						if (P1posX < spaceXMid)
						{
							deltaCam = 25;
							focus = new Vector2(offsetX, cameraY);
						}
						else
						{
							focus = new Vector2(P1posX, cameraY);
						}
				
				}
				else
				{
					distance = P2posX - P1posX;
						if (P2posX < spaceXMid)
						{
							deltaCam = 25;
							focus = new Vector2(offsetX, cameraY);
						}
						else
						{
							focus = new Vector2(P2posX, cameraY);
						}
					
				}
			}
			else if (!plr1Mgr.isDone && plr2Mgr.isDone)
			{
				// With one cart done, the other is followed only once it passes x 52.
				if (P1posX > 52.0f)
				{
					focus = new Vector2(((P1posX <= 10) ? (offsetX + P1posX) : P1posX), cameraY);
				}
			}
			else if (plr1Mgr.isDone && !plr2Mgr.isDone)
			{
				if (P2posX > 52.0f)
				{
					focus = new Vector2(((P2posX <= 10) ? (offsetX + P2posX) : P2posX), cameraY);
				}
			}
		}
		
		transform.position = Vector3.Lerp( transform.position, focus, Time.deltaTime * deltaCam);
	}
	
	int GetPlayerScreenX (Vector3 PlayerPosition)
	{
		return (int)Camera.main.WorldToScreenPoint(PlayerPosition).x;
	}
	
	float GetMidScreenSpaceCoord (float xCoord)
	{
		return Camera.main.ScreenToWorldPoint(new Vector3(xCoord, cameraY, 0)).x;
	}
	
	
	public void CalculateOffsetX ()
	{
		Vector3 cameraScreenPos = Camera.main.WorldToScreenPoint(Camera.main.transform.position);
		Vector3 focusScreenPos = Camera.main.WorldToScreenPoint(focus);
		// Adds the screen positions of the camera and the focus, then converts that sum back to a
		// world x.
		offsetX = Camera.main.ScreenToWorldPoint(cameraScreenPos + focusScreenPos).x;
	}
	
	public void InitPanoramic ()
	{
		isPanoramic = true;
		reversePanoramic = false;
	}
	
	public void DoPanoramic ()
	{
		if (GameManager.Instance.myFSM == FSM.State.Panoramic)
		{
		// Moves right 0.8 units per frame until x reaches terrainWidth, then left 0.8 per frame
		// down to x 60. StartLevel is called once both flags are false.
		if (Camera.main.transform.position.x < terrainWidth && isPanoramic == true)
		{
			Camera.main.transform.position = Vector3.Lerp( Camera.main.transform.position, new Vector3 (Camera.main.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z), Time.deltaTime * 25);
			Camera.main.transform.Translate(Vector3.right * 0.8f);
			
		}
		else
		{
			reversePanoramic = true;
			isPanoramic = false;
		}
		
		if (Camera.main.transform.position.x > 60 && reversePanoramic == true)
		{
			Camera.main.transform.position = Vector3.Lerp( Camera.main.transform.position, new Vector3 (Camera.main.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z), Time.deltaTime * 25);
			Camera.main.transform.Translate(Vector3.left * 0.8f);
		}
		else
		{
			reversePanoramic = false;
			if (!reversePanoramic && !isPanoramic)
			{
				GM.StartLevel();
			}
		}
		}
		else
		{
			// Outside Panoramic, both sweep flags are cleared and an interstitial ad is loaded.
			isPanoramic = false;
			reversePanoramic = false;
			MyInterstitial.Instance.LoadAD();
		}
		
		
	}

}
