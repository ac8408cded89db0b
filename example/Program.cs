// Plays the host's part: sets the CDN addresses, asks for a texture and runs the engine's frames
// until the loader is done.
// Usage: dotnet run --project example -- PATH BASEURL [BASEURL...]
using System.Linq;
using System.Threading;
using Ixvirex;
using UnityEngine;

internal static class Program
{
	private static int Main(string[] args)
	{
		if (2 > args.Length)
		{
			System.Console.Error.WriteLine("usage: example PATH BASEURL [BASEURL...]");
			return 2;
		}

		UriManager.Instance.SetCdnUrls(args.Skip(1).ToArray());
		var loader = AssetBundleManager.Instance.LoadTexture(args[0], null);
		while (!loader.IsDone)
		{
			Thread.Sleep(16);
			Engine.RunFrame();
		}

		if (loader.IsFailed)
		{
			System.Console.WriteLine("{0}: failed", args[0]);
			return 1;
		}
		System.Console.WriteLine("{0}: {1}x{2}", args[0], loader.Target.width, loader.Target.height);
		return 0;
	}
}
