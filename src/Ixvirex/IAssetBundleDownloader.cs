/*
 * Declares two contracts for asset bundle loading. The downloader extends the web-download
 * contract with overall progress, timing and loading of single assets. The bundle loader is itself
 * an IEnumerator, so it can be yielded from a coroutine. Both report completion through
 * RegisterOnDone.
 */
using System.Collections;
using UnityEngine;

namespace Ixvirex
{
    public interface IAssetBundleDownloader : IWebDownloaderBase<AssetBundle>
    {
        float MainProgress { get; }

        bool IsStartDownload { get; }

        long CostMilliseconds { get; }

        /// <summary>
        /// Object here means UnityEngine.Object, because this file imports UnityEngine but not
        /// System, so only Unity objects can be loaded this way.
        /// </summary>
        ILoader<T> LoadAssetAsync<T>(string assetName, bool allowSceneActivation, System.Action<ILoader<T>> onAssetLoaded = null) where T : Object;

        bool UnloadAllLoadedObjects { get; set; }

        void RegisterOnDone(System.Action<IAssetBundleDownloader> callback);
    }

    public interface IGrBundleLoader : IEnumerator
    {
        string TargetName { get; }

        float Progress { get; }

        bool IsError { get; }

        AssetBundle Target { get; }

        void RegisterOnDone(System.Action<IGrBundleLoader> callback);

        bool IsDone { get; }
    }
}
