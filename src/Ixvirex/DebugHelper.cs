/*
 * Routes log calls from game code, and errors that Unity itself reports, to the Unity logger, the
 * in-game Console class and an optional log file. Each public method fixes a category and a
 * LogType, and then hands off to CustomLog, which chooses outputs from a Filter bit set. The
 * Default value stands for the shared DefaultFilter. The console line is written on every call
 * whatever the filter, while the Unity logger and the file are written only when their bits are
 * set. The static constructor hooks Unity's log event when the class is first used, so errors,
 * asserts and exceptions logged elsewhere are forwarded too.
 */
using System;
using System.IO;
using System.Diagnostics;
using UnityEngine;

namespace Ixvirex
{
	public static class DebugHelper
	{
		[Flags]
		public enum Filter : ushort
		{
			None = 0,

			Unity = 0x0001,
			Server = 0x0002,
			Window = 0x0004,
			File = 0x0008,
			Issue = 0x0010,

			EditorOnly = 0x0020,
			/// <summary>
			/// All sets every bit except the top one, so it stays distinct from Default, which sets
			/// all 16 bits and is swapped for DefaultFilter in ValidateFilter.
			/// </summary>
			All = 0x7fff,

			Default = ushort.MaxValue,
		}

		public interface IServerLogger : IDisposable
		{
			void StartLog();
			void PauseLog();
			void EndAndSendLog();
		}

		/// <summary>
		/// With only the Window bit set, calls that pass no filter skip the Unity logger and the
		/// file, and reach only the console.
		/// </summary>
		public static Filter DefaultFilter = Filter.Window;

		static DebugHelper()
		{
			// Runs once, when the class is first touched; before that, errors Unity logs by other
			// paths are not forwarded.
			Application.logMessageReceived += LogCallback;
		}

		#region normal log
		public static void Log(object message)
		{
			CustomLog(LogCategory.Unity, LogType.Log, message);
		}

		public static void Log(Filter filter, object message)
		{
			CustomLog(LogCategory.Unity, LogType.Log, filter, message);
		}

		public static void LogFormat(string format, params object[] args)
		{
			CustomLogFormat(LogCategory.Unity, LogType.Log, format, args);
		}

		public static void LogFormat(Filter filter, string format, params object[] args)
		{
			CustomLogFormat(LogCategory.Unity, LogType.Log, filter, format, args);
		}
		#endregion normal log

		#region warning
		public static void LogWarning(object message)
		{
			CustomLog(LogCategory.Unity, LogType.Warning, message);
		}

		public static void LogWarning(Filter filter, object message)
		{
			CustomLog(LogCategory.Unity, LogType.Warning, filter, message);
		}

		public static void LogWarningFormat(string format, params object[] args)
		{
			CustomLogFormat(LogCategory.Unity, LogType.Warning, format, args);
		}

		public static void LogWarningFormat(Filter filter, string format, params object[] args)
		{
			CustomLogFormat(LogCategory.Unity, LogType.Warning, filter, format, args);
		}
		#endregion warning

		#region errors
		public static void LogError(object message)
		{
			CustomLog(LogCategory.Unity, LogType.Error, message);
		}

		public static void LogError(Filter filter, object message)
		{
			CustomLog(LogCategory.Unity, LogType.Error, filter, message);
		}

		public static void LogErrorFormat(string format, params object[] args)
		{
			CustomLogFormat(LogCategory.Unity, LogType.Error, format, args);
		}

		public static void LogErrorFormat(Filter filter, string format, params object[] args)
		{
			CustomLogFormat(LogCategory.Unity, LogType.Error, filter, format, args);
		}
		#endregion errors

		#region exceptions
		public static void LogException(Exception ex)
		{
			CustomLog(LogCategory.Unity, LogType.Exception, ex);
		}

		public static void LogException(Filter filter, Exception ex)
		{
			CustomLog(LogCategory.Unity, LogType.Exception, filter, ex);
		}
		#endregion exceptions

#region asset module
		#region normal log
		public static void AssetLog(object message)
		{
			CustomLog(LogCategory.Asset, LogType.Log, message);
		}

		public static void AssetLog(Filter filter, object message)
		{
			CustomLog(LogCategory.Asset, LogType.Log, filter, message);
		}

		public static void AssetLogFormat(string format, params object[] args)
		{
			CustomLogFormat(LogCategory.Asset, LogType.Log, format, args);
		}

		public static void AssetLogFormat(Filter filter, string format, params object[] args)
		{
			CustomLogFormat(LogCategory.Asset, LogType.Log, filter, format, args);
		}
		#endregion normal log

		#region warning
		public static void AssetLogWarning(object message)
		{
			CustomLog(LogCategory.Asset, LogType.Warning, message);
		}

		public static void AssetLogWarning(Filter filter, object message)
		{
			CustomLog(LogCategory.Asset, LogType.Warning, filter, message);
		}

		public static void AssetLogWarningFormat(string format, params object[] args)
		{
			CustomLogFormat(LogCategory.Asset, LogType.Warning, format, args);
		}

		public static void AssetLogWarningFormat(Filter filter, string format, params object[] args)
		{
			CustomLogFormat(LogCategory.Asset, LogType.Warning, filter, format, args);
		}
		#endregion warning

		#region errors
		public static void AssetLogError(object message)
		{
			CustomLog(LogCategory.Asset, LogType.Error, message);
		}

		public static void AssetLogError(Filter filter, object message)
		{
			CustomLog(LogCategory.Asset, LogType.Error, filter, message);
		}

		public static void AssetLogErrorFormat(string format, params object[] args)
		{
			CustomLogFormat(LogCategory.Asset, LogType.Error, format, args);
		}

		public static void AssetLogErrorFormat(Filter filter, string format, params object[] args)
		{
			CustomLogFormat(LogCategory.Asset, LogType.Error, filter, format, args);
		}
		#endregion errors

		#region exceptions
		public static void AssetLogException(Exception ex)
		{
			CustomLog(LogCategory.Asset, LogType.Exception, ex);
		}

		public static void AssetLogException(Filter filter, Exception ex)
		{
			CustomLog(LogCategory.Asset, LogType.Exception, filter, ex);
		}
		#endregion exceptions
		#endregion asset module

		private static void LogCallback(string condition, string stackTrace, LogType type)
		{
			switch (type)
			{
				case LogType.Error:
				case LogType.Assert:
				case LogType.Exception:
					// The Unity bit is cleared so the forwarded copy is not logged to Unity again,
					// which would raise this event once more and loop. The rest of All still sends
					// it to the console and the log file.
					Filter filter = Filter.All & ~Filter.Unity;
					CustomLog(LogCategory.Unity, type, filter, string.Format("[{0}] {1}{2}{3}", type, condition, Environment.NewLine, stackTrace));
					break;
			}
		}

		private static void ValidateFilter(ref Filter filter)
		{
			if (Filter.Default == filter)
			{
				filter = DefaultFilter;
			}
		}

		private static void CustomLogFormat(LogCategory category, LogType type, string format, params object[] args)
		{
			// A message with no arguments is passed through unformatted, so braces in plain text
			// do not make string.Format throw.
			if (null == args || 0 == args.Length)
			{
				CustomLog(category, type, DefaultFilter, format);
			}
			else
			{
				CustomLog(category, type, DefaultFilter, string.Format(format, args));
			}
		}

		private static void CustomLogFormat(LogCategory category, LogType type, Filter filter, string format, params object[] args)
		{
			if (null == args || 0 == args.Length)
			{
				CustomLog(category, type, filter, format);
			}
			else
			{
				CustomLog(category, type, filter, string.Format(format, args));
			}
		}

		private static void CustomLog(LogCategory category, LogType type, object message)
		{
			CustomLog(category, type, DefaultFilter, message);
		}

		private static void CustomLog(LogCategory category, LogType type, Filter filter, object message)
		{
			ValidateFilter(ref filter);

			InternalUnityLog(type, filter, message);

			ConsoleLog(category, type, message);

			// Compares the numeric value, so only None (0) and Unity alone (1) stop here. Window
			// (4), for example, falls through but writes no file because its File bit is clear.
			if (filter <= Filter.Unity)
			{
				return;
			}

			if (0 != (filter & Filter.File))
			{
				WriteToFile(message);
			}
		}

		private static void InternalUnityLog(LogType type, Filter filter, object message)
		{
			if (0 == (filter & Filter.Unity))
			{
				return;
			}

			// An Exception passed with LogType.Exception goes through LogException so Unity keeps
			// its stack trace. Any other message, even with that type, is logged as plain text.
			var ex = message as Exception;
			if (LogType.Exception == type && null != ex)
			{
				UnityEngine.Debug.unityLogger.LogException(ex);
			}
			else
			{
				UnityEngine.Debug.unityLogger.Log(type, message);
			}
		}

		private static void ConsoleLog(LogCategory category, LogType type, object message)
		{
			// Lines take the form "[HH:mm:ss.ff] [type][category] message". Console here is this
			// namespace's class, not System.Console. Errors, asserts and exceptions use its Error
			// call and warnings its Warning call.
			if (LogType.Error == type || LogType.Assert == type || LogType.Exception == type)
			{
				Console.Error(string.Format("[{0}] [{1}][{2}] {3}", DateTime.Now.ToString("HH:mm:ss.ff"), type, category, message));
			}
			else
			{
				if (LogType.Warning == type)
				{
					Console.Warning(string.Format("[{0}] [{1}][{2}] {3}", DateTime.Now.ToString("HH:mm:ss.ff"), type, category, message));
				}
				else
				{
					Console.Log(string.Format("[{0}] [{1}][{2}] {3}", DateTime.Now.ToString("HH:mm:ss.ff"), type, category, message));
				}
			}
		}

		private static void WriteToFile(object message)
		{
			// Opens the file, appends one line and closes it again on every call; debug.log in the
			// persistent data folder is created if absent.
			File.AppendAllText(Path.Combine(Application.persistentDataPath, "debug.log"), message + Environment.NewLine);
		}

		public static string EscapeSyntax(string str)
		{
			// Swaps ASCII punctuation for full-width lookalikes and turns line breaks into visible
			// text, so the result stays on one line. The backslash is replaced before the
			// line-break steps, whose output uses the full-width backslash and is therefore not
			// changed again.
			return str.Replace(".", "﹒")
				.Replace("-", "－")
				.Replace("+", "＋")
				.Replace("*", "＊")
				.Replace("&", "＆")
				.Replace("$", "＄")
				.Replace("=", "＝")
				.Replace("?", "？")
				.Replace(@"\", "＼")
				.Replace("/", "／")
				.Replace(@"""", "＂")
				.Replace("'", "’")
				.Replace(":", "：")
				.Replace(";", "；")
				.Replace("(", "（")
				.Replace(")", "）")
				.Replace("[", "［")
				.Replace("]", "］")
				.Replace("{", "｛")
				.Replace("}", "｝")
				.Replace("<", "＜")
				.Replace(">", "＞")
				.Replace("\r\n", "＼r＼n")
				.Replace("\r", "＼r")
				.Replace("\n", "＼n");
		}

		/// <summary>
		/// The Conditional attribute drops calls, and the evaluation of their arguments, from
		/// builds without DEVELOPER_LOG. The caller's text is formatted first and then passed as an
		/// argument, so braces in it are not parsed again. It is wrapped in a magenta rich-text tag
		/// and sent with Filter.All.
		/// </summary>
		[Conditional("DEVELOPER_LOG")]
		public static void RichardLog(string format, params object[] args)
		{
			LogFormat(Filter.All, @"<color=#ff00ff>{0}</color>", string.Format(format, args));
		}
	}
}
