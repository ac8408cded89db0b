// Stands in for Unity's objects and its frame loop: GameObject, MonoBehaviour coroutines, Time
// and Random. Engine.RunFrame belongs to the stand-in only; the host calls it once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// Scenes are never unloaded here, so every object is already kept.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}
	}

	public class Component : Object
	{
	}

	public class MonoBehaviour : Component
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Engine.Start(routine);
			return new Coroutine();
		}
	}

	public sealed class Coroutine
	{
	}

	public sealed class GameObject : Object
	{
		public GameObject(string name)
		{
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return new T();
		}
	}

	public static class Engine
	{
		private static readonly List<IEnumerator> mRoutines = new List<IEnumerator>();

		internal static void Start(IEnumerator routine)
		{
			mRoutines.Add(routine);
		}

		/// <summary>
		/// One frame of the player loop: every running coroutine is stepped once and dropped when
		/// it ends. A coroutine started during the frame first runs in the next one.
		/// </summary>
		public static void RunFrame()
		{
			foreach (var routine in mRoutines.ToArray())
			{
				if (!routine.MoveNext())
				{
					mRoutines.Remove(routine);
				}
			}
		}
	}

	public static class Time
	{
		private static readonly Stopwatch mClock = Stopwatch.StartNew();

		public static float unscaledTime
		{
			get { return (float)mClock.Elapsed.TotalSeconds; }
		}
	}

	public static class Random
	{
		private static readonly System.Random mRandom = new System.Random();

		public static int Range(int min, int max)
		{
			return mRandom.Next(min, max);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red
		{
			get { return new Color(1f, 0f, 0f, 1f); }
		}

		public static Color black
		{
			get { return new Color(0f, 0f, 0f, 1f); }
		}
	}

	public struct Color32
	{
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color32(Color c)
		{
			return new Color32(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a));
		}

		private static byte ToByte(float value)
		{
			return (byte)Math.Round(Math.Max(0f, Math.Min(1f, value)) * 255f);
		}
	}
}
