/*
 * Prints log messages with a CSS-like style string, falling back to prebuilt defaults when no
 * style is given. Log and Warning write to standard output and Error to standard error.
 * ConsoleStyle turns a colour, a size and bold and italic flags into that style string.
 */
using System;
using UnityEngine;

namespace Ixvirex
{
	public sealed class Console
	{
		/// <summary>
		/// Built once; the warning default is orange #FFAA44 and the error default is red, both
		/// rendered by ConsoleStyle.ToString.
		/// </summary>
		private static readonly string DEFAULT_LOG_STYLE = new ConsoleStyle().ToString();
		private static readonly string DEFAULT_WARN_STYLE = new ConsoleStyle() { Color = new Color32(0xff, 0xaa, 0x44, 0xff) }.ToString();
		private static readonly string DEFAULT_ERROR_STYLE = new ConsoleStyle() { Color = Color.red }.ToString();

        private static bool mInitialized = false;


		public static Action<string[]> CommandParser = null;


		public Console()
		{
		}

		public static void Initialize()
		{
			// Calls after the first return at once.
			if (mInitialized)
			{
				return;
			}
			mInitialized = true;

		}

		public static void Log(string msg, ConsoleStyle style = null)
		{
			gsLog(msg, null == style ? DEFAULT_LOG_STYLE : style.ToString());
		}

		public static void Log(string msg, string cssStyle)
		{
			gsLog(msg, cssStyle);
		}

		public static void Error(string msg, ConsoleStyle style = null)
		{
			gsError(msg, null == style ? DEFAULT_ERROR_STYLE : style.ToString());
		}

		public static void Error(string msg, string cssStyle)
		{
			gsError(msg, cssStyle);
		}

		public static void Warning(string msg, ConsoleStyle style = null)
		{
			gsWarn(msg, null == style ? DEFAULT_WARN_STYLE : style.ToString());
		}

		public static void Warning(string msg, string cssStyle)
		{
			gsWarn(msg, cssStyle);
		}

		private static void gsLog(string message, string style)
		{
			// System is spelled out because this class, named Console, hides System.Console within
			// the namespace.
			System.Console.Out.WriteLine(message);
		}

		private static void gsError(string message, string style)
		{
			System.Console.Error.WriteLine(message);
		}

		private static void gsWarn(string message, string style)
		{
			System.Console.Out.WriteLine(message);
		}
	}

	/// <summary>
	/// In-Game Console CSS Style
	/// </summary>
	public sealed class ConsoleStyle
	{
		private const string BOLD = "bold";
		private const string ITALIC = "italic";

		public bool Bold;
		public bool Italic;
		public int Size = 12;
		public Color32 Color = UnityEngine.Color.black;

		public override string ToString()
		{
			// Alpha is dropped. The defaults give "color: #000000; font-size: 12px; font-weight: ;
			// font-style: ", with empty values while Bold or Italic is false.
			return string.Format("color: {0}; font-size: {1}px; font-weight: {2}; font-style: {3}",
				string.Format("#{0:X2}{1:X2}{2:X2}", Color.r, Color.g, Color.b), Size,
				Bold ? BOLD : string.Empty,
				Italic ? ITALIC : string.Empty);
		}
	}
}
