/*
 * When a collider tagged Player enters this trigger, the PlayerManager on that object or its
 * children is marked dead and done.
 */
using UnityEngine;

public class CheckDeath : MonoBehaviour {
	PlayerManager plrMgr;
	
	void Start () {
	
	}
	
	void OnTriggerEnter2D(Collider2D anObject){
		if (anObject.tag == "Player"){
			plrMgr = anObject.gameObject.GetComponentInChildren<PlayerManager>();
			if(plrMgr) {
				plrMgr.isAlive = false;
				plrMgr.isDone = true;
			}
		}
	}
	
	public void LoadGame() {
		Debug.Log ("Loading Game...");
	}
	
	
}
