using System;
using UnityEngine;
using UnityEngine.Networking;

namespace Ixvirex
{
    public static class IAssetBundleDownloaderExtension
    {
        /// <summary>
		/// Gets the main asset.
		/// </summary>
		/// <returns>The main asset.</returns>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T GetMainAsset<T>(this AssetBundle bundle) where T : UnityEngine.Object
        {
            if (null == bundle)
            {
                return null;
            }

            // Whichever asset comes first in the bundle counts as the main one; a bundle with no
            // asset of type T gives null instead of throwing.
            var all = bundle.LoadAllAssets<T>();
            if (null == all || 0 == all.Length)
            {
                return null;
            }
            return all[0];
        }

#region for UnityWebRequest
        /// <summary>
        /// Checks whether the request is done with response code 200.
        /// </summary>
        /// <returns><c>true</c>, if the request is done with response code 200, <c>false</c> otherwise.</returns>
        /// <param name="downloader">Downloader.</param>
        public static bool GetIsDoneWithOK(this UnityWebRequest downloader)
        {
            if (null == downloader)
            {
                return false;
            }
            if (!downloader.isDone)
            {
                return false;
            }

            return 200 == downloader.responseCode;
        }

        /// <summary>
        /// Checks whether the request is done without success.
        /// </summary>
        /// <returns><c>true</c>, if the request is missing or done with a failure, <c>false</c> otherwise.</returns>
        /// <param name="downloader">Downloader.</param>
        public static bool GetIsDoneWithoutOK(this UnityWebRequest downloader)
        {
            if (null == downloader)
            {
                // A missing request counts as failed, while GetIsDoneWithOK treats it as not OK;
                // the two are not exact opposites.
                return true;
            }
            // A request still running is neither OK nor failed, so callers must poll until isDone.
            if (!downloader.isDone)
            {
                return false;
            }

            // These codes count as failure even when Unity does not set isError; 204 is here
            // because an empty body cannot yield an asset.
            switch (downloader.responseCode)
            {
                case 502:
                case 400:
                case 417:
                case 403:
                case 504:
                case 500:
                case 405:
                case 204:
                case 406:
                case 404:
                case 501:
                case 412:
                case 408:
                case 503:
                    return true;
            }

            // Codes not in the list count as failure only when Unity also flags an error, so a 304
            // or another 2xx with no error flag is not treated as failed.
            return downloader.isError && 200 != downloader.responseCode;
        }
#endregion for UnityWebRequest
        /// <summary>
        /// Gets the main asset asynchronous.
        /// </summary>
        /// <returns>The main asset asynchronous.</returns>
        /// <param name="onDone">On done.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static ILoader<T> GetMainAssetAsync<T>(this AssetBundle bundle, Action<ILoader<T>> onDone = null) where T : UnityEngine.Object
        {
            if (null == bundle)
            {
                return null;
            }
            // The true flag is passed on to AssetLoader unchanged; a null bundle gives no loader,
            // so callers must null-check before registering callbacks.
            return new AssetLoader<T>(bundle, true, onDone);
        }

        public static bool TryGetMainAsset<T>(this AssetBundle bundle, out T obj) where T : UnityEngine.Object
        {
            // The assignment inside the test sets obj on every path, so the out rule holds even
            // when the result is false.
            return null != (obj = bundle.GetMainAsset<T>());
        }

        /// <summary>
        /// Gets the main asset.
        /// </summary>
        /// <returns>The main asset.</returns>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T GetMainAsset<T>(this ILoader<AssetBundle> downloader) where T : UnityEngine.Object
        {
            // A null downloader throws here; only a null Target is handled, by GetMainAsset on the
            // bundle.
            return downloader.Target.GetMainAsset<T>();
        }

        /// <summary>
        /// Gets the main asset asynchronous.
        /// </summary>
        /// <returns>The main asset asynchronous.</returns>
        /// <param name="onDone">On done.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static ILoader<T> GetMainAssetAsync<T>(this ILoader<AssetBundle> downloader, Action<ILoader<T>> onDone = null) where T : UnityEngine.Object
        {
            return downloader.Target.GetMainAssetAsync<T>(onDone);
        }

        public static bool TryGetMainAsset<T>(this ILoader<AssetBundle> downloader, out T obj) where T : UnityEngine.Object
        {
            return null != (obj = downloader.GetMainAsset<T>());
        }
    }
}
