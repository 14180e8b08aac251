// Stand-in for the interstitial ad service: no ad is fetched or shown, each call prints what it
// asks for.
using UnityEngine;

public class MyInterstitial : MonoBehaviour
{
	private static MyInterstitial instance;

	public static MyInterstitial Instance
	{
		get
		{
			if (instance == null)
			{
				instance = GameObject.FindObjectOfType(typeof(MyInterstitial)) as MyInterstitial;
			}
			return instance;
		}
	}

	public void LoadAD ()
	{
		Debug.Log("  ad: an interstitial is requested");
	}

	public void ShowAD ()
	{
		Debug.Log("  ad: an interstitial is shown");
	}
}
