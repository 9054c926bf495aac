// Stand-in for the Unity engine (not the engine): immediate-mode GUI whose "screen" is the list of
// what each call drew this frame, and whose buttons answer the clicks that the host queues.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static GUISkin skin;

		/// <summary>What the calls drew this frame, one line a call.</summary>
		public static readonly List<string> screen = new List<string>();

		/// <summary>A caption or texture name clicked by the host; the first button that shows it takes it.</summary>
		public static string click;

		public static void Label(Rect position, string text)
		{
			screen.Add("label " + text);
		}

		public static void Box(Rect position, string text)
		{
			screen.Add("box " + text);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			screen.Add("texture [" + image?.name + "] width " + position.width);
		}

		public static bool Button(Rect position, string text)
		{
			screen.Add("button " + text);
			return Clicked(text);
		}

		public static bool Button(Rect position, Texture image)
		{
			screen.Add("button [" + image?.name + "]");
			return Clicked(image?.name);
		}

		static bool Clicked(string caption)
		{
			if (click == null || click != caption)
				return false;
			click = null;
			return true;
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			screen.Add("window " + text);
			func(id);
			return clientRect;
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			return scrollPosition;
		}

		public static void EndScrollView()
		{
		}
	}
}
