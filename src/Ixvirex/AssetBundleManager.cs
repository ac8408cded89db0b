/*
 * Hands out one shared manager that starts texture loads: LoadTexture wraps the path and callback
 * in a TextureDownloader and returns it as the loader the caller polls. Logger passes messages to
 * Unity's logger.
 */
using System;
using UnityEngine;

namespace Ixvirex
{
	public sealed class AssetBundleManager
	{
		#region singleton
		private static AssetBundleManager mInstance;

		private AssetBundleManager()
		{
		}
		#endregion singleton

		public static AssetBundleManager Instance
		{
			// Built on first access; every later access returns that same object.
			get { return mInstance ?? (mInstance = new AssetBundleManager()); }
		}

		public static ILogger Logger
		{
			get { return Debug.unityLogger; }
		}

		/// <summary>
		/// 每次下載都加上隨機的 rnd
		/// </summary>
		public bool UseFullRandom
		{
			get;
			set;
		}

		public ILoader<Texture> LoadTexture(string filePath, Action<ILoader<Texture>> onDone = null)
		{
			return new TextureDownloader(filePath, onDone);
		}
	}
}
