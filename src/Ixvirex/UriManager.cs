/*
 * Spreads downloads over CDN hosts and direct web-server hosts. The manager stores each list as
 * absolute Uris, dropping entries that fail to parse, together with a shared count of downloads in
 * flight per host. Each download takes its own UriUnit. Every RenewUri frees the unit's previous
 * host slot, picks an untried host with the fewest downloads in flight and claims a slot on it, so
 * each host is tried at most once per unit. SetCdnUrls must run before RequestUriUnit, since a
 * unit sizes its arrays from the CDN list.
 */
using System;

namespace Ixvirex
{
	public sealed class UriManager
	{
		/// <summary>
		/// 使用資訊
		/// </summary>
		public sealed class UriUnit : IDisposable
		{
			private bool mDisposed;
			private UriManager mManager;

			/// <summary>
			/// Starts at -1 so the first CDN pick brings it to 0, and RetryCount reads 0 on a first
			/// attempt.
			/// </summary>
			private int mCdnRetryCount = -1;
			private int mDirectRetryCount;

			/// <summary>
			/// 隨機打 cdn 上的 URL，各打過一遍後失敗就打 web server
			/// </summary>
			private bool[] mUsedCdnUrls;

			/// <summary>
			/// 各打過一遍 web server 上的 URL 後才算失敗
			/// </summary>
			private bool[] mUsedDirectUrls;

			private int mCurrentCdnIndex = -1;
			private int mCurrentDirectIndex = -1;

			private Uri mUri;

			public Uri Uri
			{
				get { return mUri; }
			}

			public int RetryCount
			{
				get { return mCdnRetryCount + mDirectRetryCount; }
			}

			public bool CanRetry
			{
				get { return !mDisposed && (mCdnRetryCount < mUsedCdnUrls.Length || mDirectRetryCount < mUsedDirectUrls.Length); }
			}

			internal UriUnit(UriManager manager)
			{
				mManager = manager;

				mUsedCdnUrls = new bool[manager.mCdnUris.Length];

				// Without SetDirectUrls the direct list is empty and only CDN hosts are tried.
				if (null == manager.mDirectUrls)
				{
					mUsedDirectUrls = new bool[0];
				}
				else
				{
					mUsedDirectUrls = new bool[manager.mDirectUris.Length];
				}
			}

			public bool RenewUri()
			{
				// The previous slot is freed first, so this unit's own finished attempt does not
				// count against that host.
				ReleaseLoadingSlot();
				if (!CanRetry)
				{
					mUri = null;
					return false;
				}

				bool isOk = false;

				// 如果先打多了 cdn, 先用 web server 平衡
				if (mCdnRetryCount > mDirectRetryCount)
				{
					isOk = RenewDirect(out mUri);
				}

				// cdn
				if (!isOk)
				{
					isOk = RenewCdn(out mUri);
				}

				// web server
				if (!isOk)
				{
					isOk = RenewDirect(out mUri);
				}

				if (isOk)
				{
					AllocateLoadingSlot();
				}
				return isOk;
			}

			private bool RenewCdn(out Uri uri)
			{
				uri = null;
				if (0 == mUsedCdnUrls.Length)
				{
					return false;
				}
				if (Renew(ref mUsedCdnUrls, ref mCdnRetryCount, ref mManager.mCdnDownloadingCount, out mCurrentCdnIndex))
				{
					mUsedCdnUrls[mCurrentCdnIndex] = true;
					uri = mManager.mCdnUris[mCurrentCdnIndex];
					return true;
				}

				return false;
			}

			private bool RenewDirect(out Uri uri)
			{
				uri = null;
				if (0 == mUsedDirectUrls.Length)
				{
					return false;
				}
				if (Renew(ref mUsedDirectUrls, ref mDirectRetryCount, ref mManager.mDirectDownloadingCount, out mCurrentDirectIndex))
				{
					mUsedDirectUrls[mCurrentDirectIndex] = true;
					uri = mManager.mDirectUris[mCurrentDirectIndex];
					return true;
				}

				return false;
			}

			private static bool Renew(ref bool[] used, ref int retryCount, ref int[] loadingCount, out int urlIndex)
			{
				urlIndex = -1;

				int min = int.MaxValue;
				// Picks the untried host with the fewest downloads in flight, taking the lowest
				// index on a tie. For example, used [false,false,true] with counts [2,0,0] gives
				// index 1. The retry count rises even when no host is left.
				for (int cnt = 0; cnt < used.Length; cnt++)
				{
					if (used[cnt])
					{
						continue;
					}
					if (min > loadingCount[cnt])
					{
						min = loadingCount[cnt];
						urlIndex = cnt;
					}
				}

				++retryCount;
				return 0 <= urlIndex;
			}

			private void AllocateLoadingSlot()
			{
				if (0 <= mCurrentCdnIndex)
				{
					++mManager.mCdnDownloadingCount[mCurrentCdnIndex];
				}
				if (0 <= mCurrentDirectIndex)
				{
					if (null != mManager.mDirectDownloadingCount)
					{
						++mManager.mDirectDownloadingCount[mCurrentDirectIndex];
					}
				}
			}

			private void ReleaseLoadingSlot()
			{
				if (0 <= mCurrentCdnIndex)
				{
					--mManager.mCdnDownloadingCount[mCurrentCdnIndex];
					// Both indices reset to -1, so after a renewal only the newly chosen host
					// holds this unit's slot.
					mCurrentCdnIndex = -1;
				}
				if (0 <= mCurrentDirectIndex)
				{
					if (null != mManager.mDirectDownloadingCount)
					{
						--mManager.mDirectDownloadingCount[mCurrentDirectIndex];
					}
					mCurrentDirectIndex = -1;
				}
			}

			public void Dispose()
			{
				if (mDisposed)
				{
					return;
				}
				ReleaseLoadingSlot();
				mManager = null;
				mDisposed = true;
			}
		}

		#region instance
		private Uri[] mCdnUris;
		private int[] mCdnDownloadingCount;

		private Uri[] mDirectUris;
		private int[] mDirectDownloadingCount;

		private string[] mCdnUrls;
		private string[] mDirectUrls;

		private readonly Converter<string, Uri> UriConverter = UrlToUri;
		private readonly Predicate<Uri> UriPredicate = UriPredicator;
		#endregion instance

		#region singleton
		private static UriManager mInstance;

		private UriManager()
		{
		}
		#endregion singleton

		/// <summary>
		/// 在 Asset 裡設定的 Urls
		/// </summary>
		public string[] CdnUrls
		{
			get { return mCdnUrls; }
		}

		public string[] DirectUrls
		{
			get { return mDirectUrls; }
		}

		public static UriManager Instance
		{
			get { return mInstance ?? (mInstance = new UriManager()); }
		}

		public void SetCdnUrls(string[] value)
		{
			// Strings that do not parse as absolute URIs become null in the conversion and are
			// then filtered out. The raw list is kept as given, and in-flight counts restart at
			// zero.
			var uris = Array.FindAll(Array.ConvertAll(value, UriConverter), UriPredicate);

			mCdnDownloadingCount = new int[uris.Length];

			mCdnUrls = value;
			mCdnUris = uris;
		}

		public void SetDirectUrls(string[] value)
		{
			var uris = Array.FindAll(Array.ConvertAll(value, UriConverter), UriPredicate);

			mDirectDownloadingCount = new int[uris.Length];

			mDirectUrls = value;
			mDirectUris = uris;
		}

		/// <summary>
		/// 詢問可用的 Uri
		/// </summary>
		public UriUnit RequestUriUnit()
		{
			return new UriUnit(this);
		}

		private static Uri UrlToUri(string url)
		{
			Uri uri;
			Uri.TryCreate(url, UriKind.Absolute, out uri);
			return uri;
		}

		private static bool UriPredicator(Uri uri)
		{
			return null != uri;
		}
	}
}
