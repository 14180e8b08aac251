/*
 * Keeps the camera a fixed horizontal distance from the player and leaves its y as it is. The
 * distance is worked out the first time it is needed.
 */
using UnityEngine;

public class CameraMan : MonoBehaviour {
	
	public GameObject player;
	float offsetX;
	
	void Start () {
	
	}
	
	void FixedUpdate () {
		if (Input.GetKey("a")) {
			
		}
		
		if (Input.GetKey("l")) {
			
		}
	}
	
  	public void Update() {
    	if (!player) return;
		// An offset of exactly zero counts as not yet computed, so a computed zero is worked out
		// again every frame.
		if (offsetX == 0) {
			CalculateOffsetX ();
		}
    	transform.position = new Vector2(player.transform.position.x + offsetX, transform.position.y);
  	}
	public void CalculateOffsetX() {
		if (player){
				Vector3 sp1 = camera.WorldToScreenPoint(transform.position);
				Vector3 sp2 = camera.WorldToScreenPoint(player.transform.position);
				offsetX = (camera.ScreenToWorldPoint(sp1+sp2).x-16);
		}
	}
}
