/*
 * Drives one cart. While the button is held, FixedUpdate adds charge. After release, Update spends
 * one charge per frame on a forward push while the cart is grounded and below maxSpeed.
 * GameManager reads isDone, lastPos and isAlive to score the round, and gaugeBar shows charge as a
 * fraction of maxCharge.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerManager : MonoBehaviour {

	public bool isFlying;
	public bool isCharging;
	public float charge;
	public float maxCharge;
	public Image gaugeBar;
	
	public float speed;
	public Vector2 lastPos;
	public Vector3 spawnPosition;
	public bool isDone;
	public bool hasPlayed;
	public bool isAlive = true;

	public WheelCollision rearWheel;
	public WheelCollision frontWheel;
	
	public float maxSpeed = 16;
	
	void Start ()
	{
	}
	
	void Update ()
	{
		isFlying = CheckIfFlying();
		speed =  transform.rigidbody2D.velocity.x;
		
		// One charge buys one frame of 2800 force. For example, charge 40 gives 40 pushes, minus
		// any frames spent airborne or at maxSpeed, during which the charge is kept.
		if (speed < maxSpeed && isCharging == false && isFlying == false && charge > 0)
		{
			Accelerate();
			charge--;
		}
	}
	
	void FixedUpdate ()
	{
		
		if (isCharging)
		{
			Charge();
		}
		
		// lastPos freezes once the cart is done, so scoring uses where it stopped. A done cart on
		// the ground becomes kinematic.
		if (!isDone)
		{
			lastPos = transform.position;
		}
		else
		{
            if (!isFlying)
			{
				transform.rigidbody2D.isKinematic = true;
			}
		}
		
		gaugeBar.fillAmount = charge/maxCharge;
		
	}
	
	bool CheckIfFlying()
	{
		if (rearWheel.isFlying || frontWheel.isFlying)
		    return true;
		
		return false;
	}
	
	public void Accelerate()
	{
		transform.rigidbody2D.AddRelativeForce(new Vector2(2800f,0));
	}
	
	public void Charge()
	{
		// 2.5 per physics step, so a maxCharge of 100 is reached in 40 steps.
		charge += 2.5f;
		if (charge >= maxCharge)
		{
			charge = maxCharge;
		}
		
	}
	
	public void Reset ()
	{
		charge = 0;
		// The object is switched off while it is moved back to spawn, then switched on again. It
		// stays kinematic until ButtonUp releases it.
		transform.rigidbody2D.gameObject.SetActive(false);
		transform.rigidbody2D.velocity = new Vector2(0,0);
		transform.rotation = Quaternion.identity;
		transform.position = spawnPosition;
		transform.rigidbody2D.gameObject.SetActive(true);
		
		transform.rigidbody2D.isKinematic = true;
		isAlive = true;
		isDone = false;
		hasPlayed = false;
	}
	
	public void ButtonDown ()
	{
		isCharging = true;
		// Each press reports to GameManager, whose first call in a round starts the 3.5 s launch
		// timer.
		GameManager.Instance.YerOut();
	}
	
	public void ButtonUp ()
	{
		isCharging = false;
		hasPlayed = true;
		transform.rigidbody2D.isKinematic = false;
	}
}
