// Stands in for Unity's log (Debug.unityLogger, Application.logMessageReceived): messages are
// printed to standard output or standard error and raised to the listeners, as Unity does.
using System;

namespace UnityEngine
{
	public enum LogType
	{
		Error,
		Assert,
		Warning,
		Log,
		Exception,
	}

	/// <summary>
	/// Unity's ILogger also carries logHandler, logEnabled, filterLogType and more Log overloads;
	/// this stub keeps only these four methods.
	/// </summary>
	public interface ILogger
	{
		void Log(LogType logType, object message);
		void LogError(string tag, object message);
		void LogFormat(LogType logType, string format, params object[] args);
		void LogException(Exception exception);
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		/// <summary>
		/// The working directory stands in for the player's data folder.
		/// </summary>
		public static string persistentDataPath
		{
			get { return System.IO.Directory.GetCurrentDirectory(); }
		}

		internal static void RaiseLogMessage(string condition, string stackTrace, LogType type)
		{
			var handler = logMessageReceived;
			if (null != handler)
			{
				handler(condition, stackTrace, type);
			}
		}
	}

	public static class Debug
	{
		private static readonly ILogger mLogger = new Logger();

		public static ILogger unityLogger
		{
			get { return mLogger; }
		}
	}

	internal sealed class Logger : ILogger
	{
		public void Log(LogType logType, object message)
		{
			Write(logType, null == message ? "Null" : message.ToString(), Environment.StackTrace);
		}

		public void LogError(string tag, object message)
		{
			Log(LogType.Error, string.Format("{0}: {1}", tag, message));
		}

		public void LogFormat(LogType logType, string format, params object[] args)
		{
			Log(logType, string.Format(format, args));
		}

		public void LogException(Exception exception)
		{
			Write(LogType.Exception, string.Format("{0}: {1}", exception.GetType().Name, exception.Message), exception.StackTrace ?? string.Empty);
		}

		private static void Write(LogType logType, string condition, string stackTrace)
		{
			if (LogType.Log == logType || LogType.Warning == logType)
			{
				Console.Out.WriteLine(condition);
			}
			else
			{
				Console.Error.WriteLine(condition);
			}
			Application.RaiseLogMessage(condition, stackTrace, logType);
		}
	}
}
