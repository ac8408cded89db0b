/*
 * Lets objects that are not MonoBehaviours run coroutines. Instance creates a GameObject carrying
 * this component on first use and keeps it across scene loads, and StartCustomCoroutine runs
 * routines on it.
 */
using System.Collections;
using UnityEngine;

namespace Ixvirex
{
	/// <summary>
	/// 給非 MonoBehaviour 的物件跑 Coroutine
	/// </summary>
	public sealed class MonoManager : MonoBehaviour
	{
		private static MonoManager mInstance;

		public static MonoManager Instance
		{
			get
			{
				if (null == mInstance)
				{
					var go = new GameObject("MonoManager");
					DontDestroyOnLoad(go);
					mInstance = go.AddComponent<MonoManager>();
				}
				return mInstance;
			}
		}

		public Coroutine StartCustomCoroutine(IEnumerator routine)
		{
			return StartCoroutine(routine);
		}
	}
}
