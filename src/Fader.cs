using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades a full-screen image in from black, out to black, or out and back in. Each fade takes
/// duration seconds; a new fade replaces the one running.
/// </summary>
public class Fader : MonoBehaviour
{
	private static Fader instance;

	public Image image;
	public float duration = 0.5f;

	private float from;
	private float to;
	private float startTime;
	private bool isFadingBack;

	public static Fader Instance
	{
		get
		{
			if (instance == null)
			{
				instance = GameObject.FindObjectOfType(typeof(Fader)) as Fader;
			}
			return instance;
		}
	}

	void Update ()
	{
		float done = Mathf.Clamp01((Time.time - startTime) / duration);
		image.color = new Color(0, 0, 0, Mathf.Lerp(from, to, done));
		if (done >= 1 && isFadingBack)
		{
			isFadingBack = false;
			Fade(1, 0);
		}
	}

	public void FadeIn ()
	{
		isFadingBack = false;
		Fade(1, 0);
	}

	public void FadeOut ()
	{
		isFadingBack = false;
		Fade(0, 1);
	}

	public void FadeOutIn ()
	{
		isFadingBack = true;
		Fade(0, 1);
	}

	void Fade (float fromAlpha, float toAlpha)
	{
		from = fromAlpha;
		to = toAlpha;
		startTime = Time.time;
	}
}
