/*
 * Starts a UnityWebRequest for a file path on the host chosen by the URI unit. When creating the
 * request throws, it moves to the next host; when no host is left, it marks the loader done with
 * no target.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;

namespace Ixvirex
{
	/// <summary>
	/// 簡單下載器基礎
	/// </summary>
	internal abstract class SimpleDownloaderBase<T> : CdnDownloaderBase<T>
	{
		private static ILogger Logger
		{
			get { return AssetBundleManager.Logger; }
		}
		
		public SimpleDownloaderBase(string filePath, Action<ILoader<T>> onDone = null)
		{
			TargetName = filePath;
			RegisterOnDone(onDone);

			// The download starts inside this constructor, so the derived GetUnityWebRequest runs
			// before the derived constructor body.
			Download();
			mStartDownloadTime = Time.unscaledTime;
		}

		protected override void Download()
		{
			while (true) // jump back when UnityWebRequest.GetTexture crashes
			{
				if (!mUriUnit.RenewUri())
				{
					Logger.LogError(string.Empty, "[" + TargetName + "] 已無法重試, 放棄下載");
					SetAsDone();
					break;
				}

				string filePath;
				if (AssetBundleManager.Instance.UseFullRandom)
				{
                    filePath = string.Format("{0}?rnd={1}", TargetName, UnityEngine.Random.Range(0, 65536));
                }
				else if (0 < mUriUnit.RetryCount)
				{
					// A retry appends its retry count, for example "a.png?rnd=2", so the URL
					// differs from earlier attempts; the first attempt uses the bare path.
					filePath = string.Format("{0}?rnd={1}", TargetName, mUriUnit.RetryCount);
				}
				else
				{
					filePath = TargetName;
				}
				// The file path is resolved relative to the chosen host Uri.
				Uri url = new Uri(mUriUnit.Uri, filePath);
				try
				{
					mUnityWebRequest = GetUnityWebRequest(url.AbsoluteUri);
				}
				catch (Exception ex)
				{
					Logger.LogFormat(LogType.Warning, "UnityWebRequest.GetAssetBundle 時有問題, Uri [{0}]", url);
					Logger.LogException(ex);
					continue;
				}

				mAsyncOperation = mUnityWebRequest.Send();

				// A coroutine polls InternalMoveNext until it returns false.
				MonoManager.Instance.StartCustomCoroutine(new CustomWaitWhile(InternalMoveNext));
				Logger.LogFormat(LogType.Log, "開始下載: {0}", url);

				break;
			}
		}

        protected abstract UnityWebRequest GetUnityWebRequest(string uri);
	}
}
