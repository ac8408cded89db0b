/*
 * Checks UriManager's address units: CDN addresses come before direct ones, each is handed out
 * once per unit, the least loaded address is chosen, Dispose frees a unit's address, and
 * unparsable URLs are skipped.
 */
using Xunit;

namespace Ixvirex.Tests
{
	public class UriManagerTests
	{
		private static string Renew(UriManager.UriUnit unit)
		{
			// Null stands for "no address left".
			return unit.RenewUri() ? unit.Uri.AbsoluteUri : null;
		}

		[Fact]
		public void CdnFirstThenDirectUntilEachWasTried()
		{
			UriManager.Instance.SetCdnUrls(new[] { "http://c0/", "http://c1/" });
			UriManager.Instance.SetDirectUrls(new[] { "http://d0/", "http://d1/" });
			var unit = UriManager.Instance.RequestUriUnit();

			Assert.Equal("http://c0/", Renew(unit));
			// RetryCount counts the addresses taken before the current one: 0 on the first, 1 on
			// the second.
			Assert.Equal(0, unit.RetryCount);
			Assert.Equal("http://c1/", Renew(unit));
			Assert.Equal(1, unit.RetryCount);
			Assert.Equal("http://d0/", Renew(unit));
			Assert.Equal("http://d1/", Renew(unit));
			// After all four addresses, renewing fails and Uri is cleared.
			Assert.Null(Renew(unit));
			Assert.Null(unit.Uri);
		}

		[Fact]
		public void LeastLoadedAddressIsTakenAndDisposeFreesIt()
		{
			UriManager.Instance.SetCdnUrls(new[] { "http://c0/", "http://c1/" });
			UriManager.Instance.SetDirectUrls(new string[0]);
			var first = UriManager.Instance.RequestUriUnit();
			var second = UriManager.Instance.RequestUriUnit();

			Assert.Equal("http://c0/", Renew(first));
			Assert.Equal("http://c1/", Renew(second));
			// A disposed unit gives no further address.
			first.Dispose();
			Assert.Null(Renew(first));
			// With c1 still held by second, c0 is now the least loaded and is taken again.
			Assert.Equal("http://c0/", Renew(UriManager.Instance.RequestUriUnit()));
			second.Dispose();
		}

		[Fact]
		public void UnparsableUrlsAreDropped()
		{
			UriManager.Instance.SetCdnUrls(new[] { "not a url", "http://c0/" });
			UriManager.Instance.SetDirectUrls(new string[0]);
			var unit = UriManager.Instance.RequestUriUnit();

			// The unparsable entry is still listed but is never handed out.
			Assert.Equal(2, UriManager.Instance.CdnUrls.Length);
			Assert.Equal("http://c0/", Renew(unit));
			Assert.Null(Renew(unit));
		}
	}
}
