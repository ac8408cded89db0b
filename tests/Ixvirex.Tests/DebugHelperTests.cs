/*
 * Checks how DebugHelper sends messages to standard output, standard error, debug.log under
 * persistentDataPath and Unity's log, which output each filter selects, and how it spells styles
 * and escapes text. Console writers are swapped for string writers around each test.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Ixvirex.Tests
{
	public class DebugHelperTests : IDisposable
	{
		private readonly TextWriter mOut = System.Console.Out;
		private readonly TextWriter mError = System.Console.Error;
		private readonly StringWriter mCapturedOut = new StringWriter();
		private readonly StringWriter mCapturedError = new StringWriter();
		/// <summary>
		/// A fresh id per test tells its lines apart from those that other tests and earlier runs
		/// left in the shared log file.
		/// </summary>
		private readonly string mId = Guid.NewGuid().ToString("N");

		/// <summary>
		/// xUnit builds a new instance for each test, so each test captures into its own writers,
		/// and Dispose puts the real ones back.
		/// </summary>
		public DebugHelperTests()
		{
			System.Console.SetOut(mCapturedOut);
			System.Console.SetError(mCapturedError);
		}

		public void Dispose()
		{
			System.Console.SetOut(mOut);
			System.Console.SetError(mError);
		}

		private static string LogFile()
		{
			var path = Path.Combine(Application.persistentDataPath, "debug.log");
			// A missing file reads as empty, so DoesNotContain still passes before anything was
			// written.
			return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
		}

		private static int Count(string text, string part)
		{
			// Regex.Escape makes brackets in part match literally.
			return Regex.Matches(text, Regex.Escape(part)).Count;
		}

		[Fact]
		public void MessagesReachTheOutputsTheirFilterNames()
		{
			DebugHelper.LogError(DebugHelper.Filter.Window | DebugHelper.Filter.File, "error " + mId);
			DebugHelper.Log("plain " + mId);
			DebugHelper.AssetLogWarning("asset " + mId);
			DebugHelper.LogFormat("{braces} " + mId);

			// Expects an error line on standard error stamped as hours, minutes, seconds and
			// hundredths, then the level and the source.
			Assert.Matches(@"(?m)^\[\d\d:\d\d:\d\d\.\d\d\] \[Error\]\[Unity\] error " + mId + "$", mCapturedError.ToString());
			Assert.Contains("] [Log][Unity] plain " + mId, mCapturedOut.ToString());
			Assert.Contains("] [Warning][Asset] asset " + mId, mCapturedOut.ToString());
			Assert.Contains("] [Log][Unity] {braces} " + mId, mCapturedOut.ToString());
			Assert.Contains("error " + mId + Environment.NewLine, LogFile());
			// Log carries no File filter, so its message must stay out of the file.
			Assert.DoesNotContain("plain " + mId, LogFile());
		}

		[Fact]
		public void UnityErrorsAreEchoedOnceAndNotSentBack()
		{
			int unityLogs = 0;
			Application.LogCallback count = (condition, stackTrace, type) => unityLogs += Count(condition, mId);
			// Runs DebugHelper's static constructor first, so whatever it hooks into Unity's log
			// is in place before the counting listener is added.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DebugHelper).TypeHandle);
			Application.logMessageReceived += count;
			try
			{
				Debug.unityLogger.Log(LogType.Error, "unity " + mId);
				Debug.unityLogger.Log(LogType.Log, "info " + mId);
				Assert.Equal(2, unityLogs);
				// Expects Unity's error echoed exactly once with a helper prefix, and written to
				// the file together with a stack trace.
				Assert.Equal(1, Count(mCapturedError.ToString(), "[Error][Unity] [Error] unity " + mId + Environment.NewLine));
				Assert.Matches(@"\[Error\] unity " + mId + @"\r?\n\s+at ", LogFile());
				Assert.Equal(1, Count(mCapturedOut.ToString(), "info " + mId));

				DebugHelper.LogError(DebugHelper.Filter.Unity, "helper " + mId);
				// A helper message with the Unity filter reaches Unity's log once more, making 3;
				// it must not be echoed back again.
				Assert.Equal(3, unityLogs);
			}
			finally
			{
				Application.logMessageReceived -= count;
			}
		}

		[Fact]
		public void StylesAndEscapesAreSpelledOut()
		{
			Assert.Equal("color: #000000; font-size: 12px; font-weight: ; font-style: ", new ConsoleStyle().ToString());
			Assert.Equal("color: #FF0000; font-size: 12px; font-weight: bold; font-style: ",
				new ConsoleStyle() { Bold = true, Color = Color.red }.ToString());
			// Expects dots, quotes, braces and escaped line breaks replaced by full-width
			// look-alikes.
			Assert.Equal("a﹒b ＂c＂ ｛d｝＼r＼n", DebugHelper.EscapeSyntax("a.b \"c\" {d}\r\n"));
		}
	}
}
