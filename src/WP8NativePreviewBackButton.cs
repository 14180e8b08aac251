/*
 * A back button that survives scene loads and remembers the scene active when it woke. In any
 * other scene it draws a green Back button near the top-right corner that reloads that scene.
 */
using System;
using UnityEngine;

public class WP8NativePreviewBackButton : WPNFeaturePreview
{
	
	string initalSceneName = "scene";
	
	public static WP8NativePreviewBackButton Create() {
		GameObject go = new GameObject("BackButton");
		return go.AddComponent<WP8NativePreviewBackButton>();
	}
	
	void Awake() {
		DontDestroyOnLoad(gameObject);
		initalSceneName = Application.loadedLevelName;
	}
	
	void OnGUI()  {
		float OFFSET =  120;
		float posX = Screen.width - OFFSET * 1.2f;
		float posY = OFFSET * 0.2f;
		
		if(Application.loadedLevelName.Equals(initalSceneName)) {
			
		} else {
			
			
			Color buff_c = GUI.color;
			GUI.color = Color.green;
			if(GUI.Button(new Rect(posX, posY, OFFSET, OFFSET * 0.4f), "Back") ) {
				Application.LoadLevel(initalSceneName);
			}
			// Restores the saved colour so later GUI drawing is not tinted green.
			GUI.color = buff_c;	
		}
		
		
	}
}
