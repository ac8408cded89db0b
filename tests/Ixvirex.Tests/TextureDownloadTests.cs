/*
 * Drives AssetBundleManager.LoadTexture against local test servers and checks which addresses are
 * asked, in which order and with which rnd query, and that the callback fires once whether the
 * load succeeds or fails.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Ixvirex.Tests
{
	public class TextureDownloadTests
	{
		private static ILoader<Texture> Load(string path, List<ILoader<Texture>> done, params string[] cdnUrls)
		{
			UriManager.Instance.SetCdnUrls(cdnUrls);
			// Empty direct addresses limit each load to the CDN addresses given.
			UriManager.Instance.SetDirectUrls(new string[0]);
			var loader = AssetBundleManager.Instance.LoadTexture(path, done.Add);
			Frames.RunUntil(() => loader.IsDone);
			return loader;
		}

		[Fact]
		public void RefusedAddressIsRetriedOnTheNextWithRnd()
		{
			using (var server = new TestServer(path => 200))
			{
				var done = new List<ILoader<Texture>>();
				// The first address is a free port with no listener, so its request is refused;
				// the retry on the server carries rnd=1.
				var loader = Load("img/a.png", done, "http://127.0.0.1:" + TestServer.FreePort() + "/", server.Url);

				Assert.True(loader.IsSuccess);
				Assert.Equal(3, loader.Target.width);
				Assert.Equal(2, loader.Target.height);
				Assert.Single(done);
				// The refused attempt never reaches the server, so the server sees one request.
				Assert.Equal(new[] { "/img/a.png?rnd=1" }, server.Requests);
			}
		}

		[Fact]
		public void EveryAddressAnswering404FailsAfterOneRequestEach()
		{
			using (var server = new TestServer(path => 404))
			{
				var done = new List<ILoader<Texture>>();
				// Each 404 is tried once: "one" plain, then "two" with rnd=1, and then the load
				// fails.
				var loader = Load("a.png", done, server.Url + "one/", server.Url + "two/");

				Assert.True(loader.IsFailed);
				Assert.Single(done);
				Assert.Equal(new[] { "/one/a.png", "/two/a.png?rnd=1" }, server.Requests);
			}
		}

		[Fact]
		public void UseFullRandomAddsRndToTheFirstRequest()
		{
			using (var server = new TestServer(path => 200))
			{
				// The manager is a singleton, so the flag is reset in finally to keep other tests
				// unaffected.
				AssetBundleManager.Instance.UseFullRandom = true;
				try
				{
					var loader = Load("a.png", new List<ILoader<Texture>>(), server.Url);

					Assert.True(loader.IsSuccess);
					Assert.StartsWith("/a.png?rnd=", Assert.Single(server.Requests));
				}
				finally
				{
					AssetBundleManager.Instance.UseFullRandom = false;
				}
			}
		}
	}
}
