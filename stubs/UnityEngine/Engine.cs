// Stand-in for the Unity engine (not the engine): input, time, screen, random numbers, the log,
// quitting and the quality level.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly HashSet<string> pressed = new HashSet<string>();

		/// <summary>The arrow-key axes, as the host holds them.</summary>
		public static float horizontal, vertical;

		/// <summary>The host presses a key for the next frame.</summary>
		public static void Press(string key)
		{
			pressed.Add(key);
		}

		internal static void EndFrame()
		{
			pressed.Clear();
		}

		public static bool GetKeyDown(string name)
		{
			return pressed.Contains(name);
		}

		public static float GetAxis(string axisName)
		{
			return axisName == "Horizontal" ? horizontal : axisName == "Vertical" ? vertical : 0f;
		}
	}

	public static class Time
	{
		public static readonly float deltaTime = 0.02f;
	}

	public static class Screen
	{
		public static readonly int width = 1280;
		public static readonly int height = 720;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static bool quitting;

		public static void Quit()
		{
			quitting = true;
		}
	}

	public enum QualityLevel
	{
		Fastest, Fast, Simple, Good, Beautiful, Fantastic
	}

	public static class QualitySettings
	{
		public static QualityLevel currentLevel = QualityLevel.Good;
	}
}
