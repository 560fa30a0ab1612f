// Stand-in for the Unity engine: a pinhole camera, and drawing and sound as plain records
// (renderers, materials, textures, GUIText, GUITexture, TextMesh, AudioSource) that the host prints.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A pinhole camera at its transform, looking along forward, 60 degrees high.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float orthographicSize = 5;

		/// <summary>The enabled camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.AllObjects)
				{
					if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
					Camera cam = go.GetComponent<Camera>();
					if (cam != null && cam.enabled) return cam;
				}
				return null;
			}
		}

		float TanHalf { get { return (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>Camera-space direction through a screen point, at depth 1.</summary>
		Vector3 Direction(Vector3 p)
		{
			return new Vector3((p.x / Screen.width * 2 - 1) * TanHalf * Aspect, (p.y / Screen.height * 2 - 1) * TanHalf, 1);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position, transform.rotation * Direction(position));
		}

		/// <summary>position.z is the depth in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + transform.rotation * (Direction(position) * position.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((local.x / (local.z * TanHalf * Aspect) + 1) / 2, (local.y / (local.z * TanHalf) + 1) / 2, local.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Material : Object
	{
		readonly Dictionary<string, float> mFloats = new Dictionary<string, float>();
		readonly Dictionary<string, Color> mColors = new Dictionary<string, Color>();
		public Texture mainTexture;

		public Material() { }

		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			mFloats = new Dictionary<string, float>(source.mFloats);
			mColors = new Dictionary<string, Color>(source.mColors);
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetFloat(string propertyName, float value) { mFloats[propertyName] = value; }
		public float GetFloat(string propertyName) { float v; return mFloats.TryGetValue(propertyName, out v) ? v : 0; }
		public void SetColor(string propertyName, Color value) { mColors[propertyName] = value; }
		public Color GetColor(string propertyName) { Color c; return mColors.TryGetValue(propertyName, out c) ? c : new Color(0, 0, 0, 0); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material mShared, mInstance;

		public Material sharedMaterial
		{
			get { return mShared; }
			set { mShared = value; mInstance = null; }
		}

		/// <summary>The renderer's own copy of its shared material, made at the first read.</summary>
		public Material material
		{
			get
			{
				if ((object)mInstance == null) mInstance = (object)mShared == null ? new Material() : new Material(mShared);
				return mInstance;
			}
			set { mShared = mInstance = value; }
		}
	}

	public class GUIElement : Behaviour { }

	/// <summary>Its transform's position is in viewport coordinates (0..1).</summary>
	public class GUIText : GUIElement
	{
		public string text = string.Empty;
		public int fontSize;
	}

	/// <summary>Its transform's position is in viewport coordinates; pixelInset is added in pixels.</summary>
	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;

		/// <summary>Whether a screen point lies in position × screen size + pixelInset.</summary>
		public bool HitTest(Vector3 screenPosition, Camera camera = null)
		{
			if (!isActiveAndEnabled) return false;
			Vector3 p = transform.position;
			Rect r = new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
			return r.Contains(screenPosition);
		}
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
		public int fontSize;
	}

	public class AudioClip : Object
	{
		public AudioClip() { }
		public AudioClip(string name) { this.name = name; }
	}

	/// <summary>Prints what it plays and keeps a record of its one-shot effects.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public readonly List<AudioClip> OneShotClips = new List<AudioClip>();
		public readonly List<float> OneShotVolumes = new List<float>();

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("[music] " + (clip != null ? clip.name : "none") + " at volume " + volume.ToString("F2"));
		}

		public void Stop()
		{
			if (isPlaying) Console.WriteLine("[music] stopped");
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip oneShot, float volumeScale = 1)
		{
			OneShotClips.Add(oneShot);
			OneShotVolumes.Add(volumeScale);
			Console.WriteLine("[sound] " + oneShot.name + " " + (volumeScale * volume).ToString("F2"));
		}
	}

	public class Animation : Behaviour { }

	public class GUIStyle { }

	public sealed class GUILayoutOption { }

	/// <summary>A button records its label and returns true once when the host has clicked that label.</summary>
	public static class GUILayout
	{
		public static bool Button(string text, params GUILayoutOption[] options)
		{
			Engine.GUIButtons.Add(text);
			if (Engine.msClickedButton != text) return false;
			Engine.msClickedButton = null;
			return true;
		}

		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
	}
}
