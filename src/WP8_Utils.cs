/*
 * WP8NativeUtils shows or hides the native preloader. WPN_TextureLoader downloads a texture from a
 * URL in a coroutine on its own GameObject and dispatches "loaded" with the result.
 */
using UnityEngine;
using System.Collections;

public class WP8NativeUtils  {
	
	
	public static void ShowPreloader() {
		WP8PopUps.PopUp.ShowPreLoader(100);	
	}
	
	public static void HidePreloader() {
		WP8PopUps.PopUp.HidePreLoader();
	}

}

public class WPN_TextureLoader: LormeVel.FLE.EventDispatcher {
	
	
	private string _url;
	
	public static WPN_TextureLoader Create() {
		GameObject go = new GameObject("WPN_TextureLoader");
		return go.AddComponent<WPN_TextureLoader>();
	}
	
	public void LoadTexture(string url) {
		_url = url;
		StartCoroutine(LoadCoroutin());
	}
	
	
	private IEnumerator LoadCoroutin() {
		
		WWW www = new WWW(_url);
		yield return www;
		
		dispatch("loaded", www.texture);
			
	}
	
}
