/*
 * Shared test tools: a local HTTP server whose status per path is set by a delegate, and a loop
 * that plays engine frames until a condition holds or a deadline passes. Test parallelism is off
 * because these tools and the singletons are shared.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

// The tests share UriManager, MonoManager, the frame loop and standard output.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ixvirex.Tests
{
	/// <summary>
	/// An HTTP server on 127.0.0.1 that answers each request from the handler and keeps the paths asked for.
	/// </summary>
	internal sealed class TestServer : IDisposable
	{
		public static readonly byte[] Png = Convert.FromBase64String(
			"iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAIAAAASFvFNAAAAEElEQVR4nGP4z8AAQQxwFgBB0gX7h/C5SAAAAABJRU5ErkJggg=="); // 3x2

		private readonly HttpListener mListener = new HttpListener();
		private readonly Func<string, int> mStatusOf;
		public readonly List<string> Requests = new List<string>();
		public readonly string Url;

		public TestServer(Func<string, int> statusOf)
		{
			mStatusOf = statusOf;
			Url = "http://127.0.0.1:" + FreePort() + "/";
			mListener.Prefixes.Add(Url);
			mListener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		/// <summary>
		/// Binding port 0 makes the system pick a free port; it is released at once, so tests also
		/// use it as an address where nothing listens.
		/// </summary>
		public static int FreePort()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		/// <summary>
		/// Runs on a background thread and serves one request at a time.
		/// </summary>
		private void Serve()
		{
			while (mListener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = mListener.GetContext();
				}
				catch (Exception)
				{
					// GetContext throws once Dispose closes the listener, which ends the thread.
					return;
				}
				// The server thread appends while test code may read the list.
				lock (Requests)
				{
					Requests.Add(context.Request.Url.PathAndQuery);
				}
				// Status comes from the path alone; only a 200 gets the image as its body.
				context.Response.StatusCode = mStatusOf(context.Request.Url.AbsolutePath);
				if (200 == context.Response.StatusCode)
				{
					context.Response.OutputStream.Write(Png, 0, Png.Length);
				}
				context.Response.Close();
			}
		}

		public void Dispose()
		{
			mListener.Close();
		}
	}

	internal static class Frames
	{
		/// <summary>
		/// Plays engine frames until the condition holds.
		/// </summary>
		public static void RunUntil(Func<bool> done)
		{
			// Twenty seconds allow for slow HTTP round trips; the short sleep gives the request
			// threads time between frames.
			var deadline = DateTime.UtcNow.AddSeconds(20);
			while (!done())
			{
				Assert.True(DateTime.UtcNow < deadline, "timed out");
				Thread.Sleep(5);
				Engine.RunFrame();
			}
		}
	}
}
