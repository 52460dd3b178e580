// Stand-in for the Unity 4 engine's assets and value types: textures, sounds, GUI skins and styles,
// Color, Rect, Vector2. They hold no pixels or samples; a clip played is told on standard output.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		// A disabled source plays nothing, as in Unity.
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (enabled)
			{
				Console.WriteLine("sound: " + clip.name + " at volume " + volumeScale);
			}
		}
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public class GUIStyle : Object
	{
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
		public bool richText;
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color white
		{
			get { return new Color { r = 1, g = 1, b = 1, a = 1 }; }
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString()
		{
			return FormattableString.Invariant($"({x:0.#}, {y:0.#}, {width:0.#}, {height:0.#})");
		}
	}
}
