// Stands in for Unity's UnityWebRequest: a real GET made with System.Net.Http, and a texture
// handler that decodes the body with StbImageSharp.
using System;
using System.Net.Http;
using StbImageSharp;

namespace UnityEngine.Networking
{
	public sealed class UnityWebRequest : IDisposable
	{
		private static readonly HttpClient mClient = new HttpClient();

		private readonly string mUri;
		private AsyncOperation mOperation;

		private UnityWebRequest(string uri, DownloadHandler downloadHandler)
		{
			mUri = uri;
			this.downloadHandler = downloadHandler;
		}

		public DownloadHandler downloadHandler { get; private set; }

		public long responseCode { get; private set; }

		public string error { get; private set; }

		/// <summary>
		/// Set when no response came back; an HTTP error code alone is not an error here.
		/// </summary>
		public bool isError { get; private set; }

		public bool isDone
		{
			get { return null != mOperation && mOperation.isDone; }
		}

		public static UnityWebRequest GetTexture(string uri)
		{
			return new UnityWebRequest(uri, new DownloadHandlerTexture());
		}

		public AsyncOperation Send()
		{
			mOperation = new AsyncOperation();
			Fetch();
			return mOperation;
		}

		private async void Fetch()
		{
			try
			{
				using (var response = await mClient.GetAsync(mUri).ConfigureAwait(false))
				{
					responseCode = (long)response.StatusCode;
					downloadHandler.data = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
				}
			}
			catch (Exception ex)
			{
				isError = true;
				error = ex.Message;
				responseCode = 0;
			}
			mOperation.Finish();
		}

		public void Dispose()
		{
		}
	}

	public class DownloadHandler
	{
		public byte[] data { get; internal set; }
	}

	public sealed class DownloadHandlerTexture : DownloadHandler
	{
		public Texture2D texture
		{
			get
			{
				try
				{
					var image = ImageResult.FromMemory(data, ColorComponents.RedGreenBlueAlpha);
					return new Texture2D(image.Width, image.Height);
				}
				catch (Exception)
				{
					return null;
				}
			}
		}
	}
}
