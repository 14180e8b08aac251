/*
 * Drives a menu-screen cart on its own. It pushes forward every frame while below maxSpeed, and
 * after falling below y -11 it returns to spawnPosition with a random colour. ButtonDown and
 * ButtonUp do nothing.
 */
using UnityEngine;

public class PlayerMenu : MonoBehaviour
{
	public float speed;
	public Vector2 spawnPosition;
	public SpriteRenderer sprite;
	
	private float r;
	private float g;
	private float b;

	public WheelCollision rearWheel;
	public WheelCollision frontWheel;

	public float maxSpeed = 16;

	void Start ()
	{
	}

	void Update ()
	{
		speed =  transform.rigidbody2D.velocity.x;
		
		if (speed < maxSpeed)
		{
			Accelerate();
		}
		
		// Below y -11 counts as off the level.
		if (transform.position.y < -11.0f)
		{
			Reset();
		}
		
	}

	void FixedUpdate ()
	{

	}

	public void Accelerate ()
	{
		transform.rigidbody2D.AddRelativeForce(new Vector2(2800.0f, 0));
	}

	public void Reset ()
	{
		transform.rotation = Quaternion.identity;
		transform.position = spawnPosition; 
		
		// Each channel is random in 0 to 1, so each respawn gets a new colour.
		r = Random.Range(0.0f,1.0f);
		g = Random.Range(0.0f,1.0f);
		b = Random.Range(0.0f,1.0f);
		sprite.color = new Color (r,g,b);
	}

	public void ButtonDown ()
	{
		
	}

	public void ButtonUp ()
	{

	}
}
