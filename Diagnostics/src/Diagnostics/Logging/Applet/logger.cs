/*
 * Supplies two FileLoggingMethod variants that differ only in the SharedLog flag.
 * SharedFileLoggingMethod answers true, and its GetInstance returns the one object built by the
 * static constructor; SingleFileLoggingMethod answers false and builds a new object on each call.
 */
namespace Diagnostics.Logging.Applet
{
	public class SharedFileLoggingMethod : FileLoggingMethod
	{
		static SharedFileLoggingMethod()
		{
			_singleton = new SharedFileLoggingMethod();
		}

		/// <summary>
		/// Get the default instance.
		/// </summary>
		public static new LoggingMethod GetInstance()
		{
			return _singleton;
		}

		protected override bool SharedLog
		{
			get
			{
				return true;
			}
		}

		protected static SharedFileLoggingMethod _singleton;
	}


	public class SingleFileLoggingMethod : FileLoggingMethod
	{
		public static new LoggingMethod GetInstance()
		{
			return new SingleFileLoggingMethod();
		}

		protected override bool SharedLog
		{
			get
			{
				return false;
			}
		}
	}
}
