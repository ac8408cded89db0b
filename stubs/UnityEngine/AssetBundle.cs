// Stands in for Unity's asset bundles and textures. Bundles are built by the engine, so the
// stand-in's AssetBundle is made from its assets; an async load finishes in the next frame.
using System.Collections;
using System.Linq;

namespace UnityEngine
{
	public class AsyncOperation
	{
		private volatile bool mIsDone;

		public bool isDone
		{
			get { return mIsDone; }
		}

		public float progress
		{
			get { return mIsDone ? 1f : 0f; }
		}

		public bool allowSceneActivation { get; set; }

		internal void Finish()
		{
			mIsDone = true;
		}
	}

	public sealed class AssetBundleRequest : AsyncOperation
	{
		internal AssetBundleRequest(Object[] assets)
		{
			allAssets = assets;
		}

		public Object[] allAssets { get; private set; }
	}

	public sealed class AssetBundle : Object
	{
		private readonly Object[] mAssets;

		public AssetBundle(params Object[] assets)
		{
			mAssets = assets;
		}

		public T[] LoadAllAssets<T>() where T : Object
		{
			return mAssets.OfType<T>().ToArray();
		}

		public AssetBundleRequest LoadAllAssetsAsync<T>() where T : Object
		{
			var request = new AssetBundleRequest(LoadAllAssets<T>());
			Engine.Start(FinishInFrame(request));
			return request;
		}

		private static IEnumerator FinishInFrame(AsyncOperation operation)
		{
			operation.Finish();
			yield break;
		}
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}
}
