/*
 * Reads the first asset of type T out of an AssetBundle. The constructor registers the callback,
 * starts the bundle's async load and then a coroutine that calls InternalMoveNext once a frame
 * until it returns false.
 */
using System;
using UnityEngine;

namespace Ixvirex
{
	/// <summary>
	/// 從 AssetBundle 非同步讀出第一個 T
	/// </summary>
	internal sealed class AssetLoader<T> : LoaderBase<T> where T : UnityEngine.Object
	{
		private AssetBundleRequest mRequest;

		public AssetLoader(AssetBundle bundle, bool allowSceneActivation, Action<ILoader<T>> onDone = null)
		{
			RegisterOnDone(onDone);

			mRequest = bundle.LoadAllAssetsAsync<T>();
			mRequest.allowSceneActivation = allowSceneActivation;
			MonoManager.Instance.StartCustomCoroutine(new CustomWaitWhile(InternalMoveNext));
		}

		public override float Progress
		{
			get;
			protected set;
		}

		protected override bool InternalMoveNext()
		{
			if (IsDone)
			{
				return false;
			}

			Progress = mRequest.progress;
			if (!mRequest.isDone)
			{
				return true;
			}

			var all = mRequest.allAssets;
			// Target stays null when the bundle holds no asset of type T.
			Target = (null == all || 0 == all.Length) ? null : (T)all[0];
			SetAsDone();
			return false;
		}
	}
}
