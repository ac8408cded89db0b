/*
 * Downloads a texture using the base class's host selection and retries. The request's texture
 * handler is kept when the request is made, and its texture becomes the target.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;

namespace Ixvirex
{
	/// <summary>
	/// 圖檔下載器
	/// </summary>
	internal sealed class TextureDownloader : SimpleDownloaderBase<Texture>
	{
		private DownloadHandlerTexture mDownloadHandler;

		public TextureDownloader(string filePath, Action<ILoader<Texture>> onDone = null) : base(filePath, onDone)
		{
		}

		protected override Texture FetchTarget()
		{
			return mDownloadHandler.texture;
		}

		protected override UnityWebRequest GetUnityWebRequest(string uri)
		{
			var request = UnityWebRequest.GetTexture(uri);
			// Replaced on each attempt, so it always matches the current request.
			mDownloadHandler = (DownloadHandlerTexture)request.downloadHandler;
			return request;
		}
	}
}
