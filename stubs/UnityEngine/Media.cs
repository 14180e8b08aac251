// Stand-in for the Unity engine: camera, sound, materials and downloads. Nothing is drawn or heard:
// each sound that starts prints a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>
	/// Orthographic, on the 1280 x 720 screen.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				GameObject tagged = GameObject.FindWithTag("MainCamera");
				return tagged ? tagged.GetComponent<Camera>() : null;
			}
		}

		float pixelsPerUnit { get { return Screen.height / 2f / orthographicSize; } }

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			// Unlike Unity, the camera's rotation is ignored and the projection is orthographic;
			// only position and orthographicSize count.
			Vector3 offset = position - transform.position;
			return new Vector3(offset.x * pixelsPerUnit + Screen.width / 2f, offset.y * pixelsPerUnit + Screen.height / 2f, offset.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			return transform.position + new Vector3((position.x - Screen.width / 2f) / pixelsPerUnit, (position.y - Screen.height / 2f) / pixelsPerUnit, position.z);
		}
	}

	public class AudioClip : Object
	{
		public AudioClip (string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;
		float level = 1;

		public float volume
		{
			get { return level; }
			set { level = Mathf.Clamp01(value); }
		}

		public void Play ()
		{
			isPlaying = true;
			Sound(clip, loop ? " (looped)" : "");
		}

		public void Stop ()
		{
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip oneShot)
		{
			Sound(oneShot, "");
		}

		void Sound (AudioClip sound, string how)
		{
			Console.WriteLine("  sound: " + sound.name + " at volume " + level.ToString("0.##") + how);
		}
	}

	public class Material : Object
	{
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset (string propertyName, Vector2 offset)
		{
			offsets[propertyName] = offset;
		}
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
	}

	public class SpriteRenderer : Renderer
	{
		public Color color;
	}

	/// <summary>
	/// The bytes of an image, undecoded.
	/// </summary>
	public class Texture2D : Object
	{
		public byte[] data;
	}

	/// <summary>
	/// Reads a file URL, or fetches an http one.
	/// </summary>
	public class WWW
	{
		Task<byte[]> download;

		public WWW (string url)
		{
			Uri uri = new Uri(url);
			// A file URL is read in full inside the constructor, so isDone is true at once, unlike
			// Unity's WWW, which loads in the background.
			download = uri.IsFile ? Task.FromResult(File.ReadAllBytes(uri.LocalPath)) : new HttpClient().GetByteArrayAsync(uri);
		}

		public bool isDone { get { return download.IsCompleted; } }

		public Texture2D texture { get { return new Texture2D { data = download.Result }; } }
	}
}
