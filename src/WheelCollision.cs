using UnityEngine;

public class WheelCollision : MonoBehaviour
{
	/// <summary>
	/// True after any contact ends, false after any contact begins, whatever the collider.
	/// </summary>
	public bool isFlying;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	void OnCollisionExit2D (Collision2D coll)
	{
		isFlying = true;
	}

	void OnCollisionEnter2D (Collision2D coll)
	{
		isFlying = false;
	}


}
