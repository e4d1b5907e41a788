/*
 * Provides a TextWriter bound to a log. The lazily created Global instance binds to Log.Global,
 * while the public constructor binds to the given log. The encoding is the system default and
 * formatting uses the current culture.
 */
using System.Globalization;
using System.IO;
using System.Text;

namespace NationalInstruments.Core
{
	public class LogTextWriter : TextWriter
	{
		private readonly CoreEventLog _log;

		private static LogTextWriter _global;

		public static LogTextWriter Global
		{
			get
			{
				if (_global == null)
				{
					_global = new LogTextWriter();
				}
				return _global;
			}
		}

		public override Encoding Encoding => Encoding.Default;

		private LogTextWriter()
			: base(CultureInfo.CurrentCulture)
		{
			_log = Log.Global;
		}

		public LogTextWriter(DefaultLog log)
			: base(CultureInfo.CurrentCulture)
		{
			_log = log;
		}

		public override void Write(char value)
		{
		}

		public override void WriteLine(string value)
		{
		}
	}
}
