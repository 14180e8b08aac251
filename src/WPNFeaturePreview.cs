using UnityEngine;

/// <summary>
/// Base of the plugin's preview features.
/// </summary>
public class WPNFeaturePreview : MonoBehaviour {
}
