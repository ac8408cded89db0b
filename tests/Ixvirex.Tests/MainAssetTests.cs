/*
 * Checks the GetMainAsset family on AssetBundle: the main asset is the first asset of the
 * requested type, a missing type or a null bundle gives null, and the async form delivers after
 * one frame to all its callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Ixvirex.Tests
{
	public class MainAssetTests
	{
		private readonly Texture2D mFirst = new Texture2D(1, 1);
		private readonly AssetBundle mBundle;

		public MainAssetTests()
		{
			// A GameObject comes first, so the main Texture is mFirst, not the bundle's first
			// asset.
			mBundle = new AssetBundle(new GameObject("go"), mFirst, new Texture2D(2, 2));
		}

		[Fact]
		public void FirstAssetOfTheTypeIsTheMainOne()
		{
			Texture texture;
			Assert.Same(mFirst, mBundle.GetMainAsset<Texture>());
			Assert.True(mBundle.TryGetMainAsset(out texture));
			Assert.Same(mFirst, texture);
		}

		[Fact]
		public void NoAssetOfTheTypeOrNoBundleGivesNull()
		{
			var textures = new AssetBundle(new GameObject("go"));
			Texture texture;
			Assert.Null(textures.GetMainAsset<Texture>());
			Assert.False(textures.TryGetMainAsset(out texture));
			Assert.Null(texture);
			// Called on a null bundle, both forms give null rather than throwing.
			Assert.Null(((AssetBundle)null).GetMainAsset<Texture>());
			Assert.Null(((AssetBundle)null).GetMainAssetAsync<Texture>());

			var loader = textures.GetMainAssetAsync<Texture>();
			Frames.RunUntil(() => loader.IsDone);
			Assert.True(loader.IsFailed);
		}

		[Fact]
		public void AsyncLoadDeliversAfterAFrameToEveryCallback()
		{
			var calls = new List<string>();
			// The first callback throws; the test expects the second still to run and RunFrame not
			// to throw.
			var loader = (LoaderBase<Texture>)mBundle.GetMainAssetAsync<Texture>(l => { throw new InvalidOperationException("listener"); });
			loader.RegisterOnDone(l => calls.Add("second"));
			Assert.False(loader.IsDone);

			// The test expects one frame to be enough to finish the load.
			Engine.RunFrame();
			Assert.True(loader.IsSuccess);
			Assert.Same(mFirst, loader.Target);
			Assert.Equal(new[] { "second" }, calls);

			// A callback registered after completion runs at once.
			loader.RegisterOnDone(l => calls.Add("late"));
			Assert.Equal(new[] { "second", "late" }, calls);
		}
	}
}
