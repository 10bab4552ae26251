// Stand-in for the Unity engine: sprites, renderers, texts, the camera, animators, sound, and a renderer that draws the camera's view as text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	// The art is missing: a sprite is a blank placeholder with a name, a letter for the text screen and a size in world units.
	public class Sprite : Object
	{
		public readonly char glyph;
		public readonly Vector2 size;

		public Sprite(string name, char glyph, float width, float height)
		{
			this.name = name;
			this.glyph = glyph;
			size = new Vector2(width, height);
		}
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material = new Material();

		internal override object copy()
		{
			Renderer r = (Renderer)base.copy();
			r.material = new Material { mainTextureOffset = material.mainTextureOffset };
			return r;
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1);
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	// There is no sound device: playing does nothing.
	public class AudioSource : Behaviour
	{
		public void Play() { }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 6;
		public float aspect = 20f / 12f;

		public static Camera main
		{
			get { return Engine.objects.Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			float height = 2 * orthographicSize, width = height * aspect;
			return new Vector3((position.x - p.x) / width + 0.5f, (position.y - p.y) / height + 0.5f, position.z - p.z);
		}
	}

	// Draws the scene as text: its name and time, every GUIText's text, and the main camera's view
	// with two characters to a world unit each way, each showing the letter of the frontmost sprite (lowest z; the first drawn of equals) there.
	public static class TextRenderer
	{
		public static string draw()
		{
			StringBuilder screen = new StringBuilder();
			screen.AppendLine("== " + Application.loadedLevelName + "  t=" + Time.time.ToString("0.00") + "s ==");
			foreach (GUIText t in Object.FindObjectsOfType<GUIText>().Where(t => t.text != ""))
			{
				screen.AppendLine(t.gameObject.name + ": " + t.text.Replace("\n", "\n    "));
			}
			Camera cam = Camera.main;
			if (cam == null) return screen.ToString();
			int rows = (int)(cam.orthographicSize * 4), cols = (int)(cam.orthographicSize * cam.aspect * 4);
			float left = cam.transform.position.x - cols / 4f, top = cam.transform.position.y + rows / 4f;
			char[,] map = new char[rows, cols];
			float[,] depth = new float[rows, cols];
			for (int r = 0; r < rows; r++) for (int c = 0; c < cols; c++) { map[r, c] = ' '; depth[r, c] = float.PositiveInfinity; }
			foreach (SpriteRenderer s in Object.FindObjectsOfType<SpriteRenderer>().Where(s => s.sprite != null))
			{
				Transform t = s.transform;
				float halfW = s.sprite.size.x * Math.Abs(t.localScale.x) / 2, halfH = s.sprite.size.y * Math.Abs(t.localScale.y) / 2;
				for (int r = 0; r < rows; r++)
				{
					float y = top - 0.25f - r * 0.5f;
					if (y < t.position.y - halfH || y >= t.position.y + halfH) continue;
					for (int c = 0; c < cols; c++)
					{
						float x = left + 0.25f + c * 0.5f;
						if (x < t.position.x - halfW || x >= t.position.x + halfW || t.position.z >= depth[r, c]) continue;
						depth[r, c] = t.position.z;
						map[r, c] = s.sprite.glyph;
					}
				}
			}
			for (int r = 0; r < rows; r++)
			{
				StringBuilder line = new StringBuilder("|");
				for (int c = 0; c < cols; c++) line.Append(map[r, c]);
				screen.AppendLine(line.Append('|').ToString());
			}
			return screen.ToString();
		}
	}
}
