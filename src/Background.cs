/*
 * Scrolls this renderer's shared material texture sideways, with the offset wrapped into 0 to 1.
 * While playing or in Panoramic, the scroll follows the parent's horizontal motion since the last
 * frame; otherwise it moves forward.
 */
using UnityEngine;

public class Background : MonoBehaviour {
	public float speed = 0.1f;
	public GameObject parent;
	public float prevPos;
	public float direction;
	Vector2 offset;
	
	public float x;
	
	void Update () {
		switch(GameManager.Instance.myFSM) {
			case FSM.State.GamePlaying:
			case FSM.State.Panoramic:
				if (prevPos <= parent.transform.position.x) {
				 	direction = speed;
				}
				else {
					direction = -speed;
				}
				break;
			default:
				direction = speed;
				break;
			
		}

		// Since offset.x holds last frame's x, this adds direction*deltaTime to x, and Repeat then
		// wraps a value such as 1.02 to 0.02.
		x = Mathf.Repeat (Mathf.Lerp(offset.x, (x+direction), Time.deltaTime), 1);
		offset = new Vector2 (x, 0);
		renderer.sharedMaterial.SetTextureOffset ("_MainTex", offset);

		prevPos = parent.transform.position.x;
	}
}
