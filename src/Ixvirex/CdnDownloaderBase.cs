/*
 * Base for loaders that fetch from the CDN. The constructor reserves an address unit, the
 * subclass's Download sends a request, and InternalMoveNext polls it each frame. A finished
 * request without OK is logged and dropped, and Download tries the next address. On success the
 * subclass's FetchTarget sets the result.
 */
using UnityEngine;
using UnityEngine.Networking;

namespace Ixvirex
{
	/// <summary>
	/// 從 cdn 下載的下載器基底
	/// </summary>
	internal abstract class CdnDownloaderBase<T> : LoaderBase<T>
	{
		protected UriManager.UriUnit mUriUnit;
		protected UnityWebRequest mUnityWebRequest;
		protected AsyncOperation mAsyncOperation;
		protected float mStartDownloadTime;

		private static ILogger Logger
		{
			get { return AssetBundleManager.Logger; }
		}

		public override float Progress
		{
			get;
			protected set;
		}

		protected CdnDownloaderBase()
		{
			mUriUnit = UriManager.Instance.RequestUriUnit();
		}

		/// <summary>
		/// Takes the next address and sends the request, or ends the load as failed.
		/// </summary>
		protected abstract void Download();

		protected abstract T FetchTarget();

		protected override bool InternalMoveNext()
		{
			if (IsDone)
			{
				return false;
			}

			// Returning false ends this polling run, so Download must send the next request or end
			// the load itself.
			if (mUnityWebRequest.GetIsDoneWithoutOK())
			{
				Logger.LogFormat(LogType.Warning, "下載失敗, Uri [{0}], ResponseCode [{1}], Error [{2}]", mUriUnit.Uri, mUnityWebRequest.responseCode, mUnityWebRequest.error);
				DisposeRequest();
				Download();
				return false;
			}

			if (!mUnityWebRequest.isDone)
			{
				Progress = mAsyncOperation.progress;
				return true;
			}

			Progress = 1f;
			Target = FetchTarget();
			SetAsDone();
			return false;
		}

		/// <summary>
		/// The request is disposed and the address unit is returned before base.SetAsDone marks the
		/// load finished.
		/// </summary>
		protected override void SetAsDone()
		{
			DisposeRequest();
			mUriUnit.Dispose();
			base.SetAsDone();
		}

		private void DisposeRequest()
		{
			if (null != mUnityWebRequest)
			{
				mUnityWebRequest.Dispose();
				mUnityWebRequest = null;
				mAsyncOperation = null;
			}
		}
	}
}
