/*
 * Checks GetIsDoneWithOK and GetIsDoneWithoutOK on finished requests: 200 counts as OK; 404, 204,
 * a refused connection and a null request count as done without OK; 304 counts as neither.
 */
using System.Threading;
using UnityEngine.Networking;
using Xunit;

namespace Ixvirex.Tests
{
	public class WebRequestTests
	{
		private static UnityWebRequest Get(string url)
		{
			var request = UnityWebRequest.GetTexture(url);
			request.Send();
			// Waits up to twenty seconds and returns the request whether it finished or not.
			SpinWait.SpinUntil(() => request.isDone, 20000);
			return request;
		}

		[Fact]
		public void DoneWithOKAndWithoutOKFollowTheResponse()
		{
			// The server answers each path with the status code that the path names, e.g. /404
			// gets 404.
			using (var server = new TestServer(path => int.Parse(path.Trim('/'))))
			{
				Assert.True(Get(server.Url + "200").GetIsDoneWithOK());
				Assert.False(Get(server.Url + "200").GetIsDoneWithoutOK());
				foreach (var code in new[] { "404", "204" })
				{
					var request = Get(server.Url + code);
					Assert.False(request.GetIsDoneWithOK());
					Assert.True(request.GetIsDoneWithoutOK());
				}
				var notModified = Get(server.Url + "304");
				Assert.False(notModified.GetIsDoneWithOK());
				Assert.False(notModified.GetIsDoneWithoutOK());
			}

			// Nothing listens on a free port, so the request ends with isError set.
			var refused = Get("http://127.0.0.1:" + TestServer.FreePort() + "/");
			Assert.True(refused.isError);
			Assert.False(refused.GetIsDoneWithOK());
			Assert.True(refused.GetIsDoneWithoutOK());

			Assert.False(((UnityWebRequest)null).GetIsDoneWithOK());
			Assert.True(((UnityWebRequest)null).GetIsDoneWithoutOK());
		}
	}
}
