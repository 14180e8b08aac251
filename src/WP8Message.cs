/*
 * Shows a native message popup from a new GameObject. When onPopUpCallBack runs, it calls
 * OnComplete, dispatches "complete" and destroys its own GameObject.
 */
using UnityEngine;
using System;

public class WP8Message : WP8PopupBase {
	
	/// <summary>
	/// The empty default delegate lets OnComplete be called without a null check.
	/// </summary>
	public Action OnComplete = delegate() {};
	
	public WP8Message()
	{
	}		
	
	public static WP8Message Create(string title, string message) {
		GameObject go = new GameObject("WP8Message");
		WP8Message wp8message =  go.AddComponent<WP8Message>();
		
		wp8message.title = title;
		wp8message.message = message;
		
		wp8message.init();
		
		return wp8message;
	}
	
	
	
	
	public void init() {
		WP8PopUps.PopUp.ShowMessage(title, message);
	}
	
	public void onPopUpCallBack() {
		OnComplete();
		dispatch("complete");
		MonoBehaviour.Destroy(gameObject);
	}

}
