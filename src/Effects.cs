using UnityEngine;

/// <summary>
/// Shows and hides in-game elements
/// </summary>
public class Effects : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	/// <summary>
	/// Deactivating go also hides its children; the object is not destroyed.
	/// </summary>
	public void HideElement(GameObject go) {
		
		go.SetActive(false);
	}

	public void ShowElement(GameObject go) {
		
		go.SetActive(true);
	}
}
