/*
 * Writes formatted log entries to a disk file and rolls that file over by renaming it with a
 * timestamp when the day changes or its size passes a limit, and optionally at startup. The
 * constructor seeds missing settings in LogManager, creates the file device and starts a daily
 * timer that purges old rolled files. WriteToDevice opens the device lazily through
 * StartupLogging, reloads settings after a property change, rolls over if needed, then writes.
 * FileLogDevice owns the stream, name, tracked length and opening day, and serialises its work by
 * locking itself.
 */
using System;
using System.Text;
using System.Threading;
using System.IO;

namespace Diagnostics.Logging.Applet
{
	#region Base FileLoggingMethod Class

	public abstract class FileLoggingMethod : LoggingMethod
	{
		/// <summary>
		/// 24 h × 3600 s × 10,000,000 ticks per second; dividing DateTime ticks by this gives a
		/// whole day number, which the midnight rollover compares.
		/// </summary>
		protected const long TICKS_PER_DAY = 864000000000;

		public const string LOG_FILE_PATH_PROPERTY = "logFilePath";
		public const string LOG_FILE_EXTENSION_PROPERTY = "logFileExtension";
		public const string DEFAULT_LOG_FILE_EXTENSION = "log";

		public const string ROLLOVERONSTARTUP_PROPERTY = "rolloverOnStartUp";
		public const string ROLLOVERONSIZE_PROPERTY = "rolloverOnSize";
		public const string ROLLOVERONMIDNIGHT_PROPERTY = "rolloverOnMidnight";
		public const string ROLLOVERAGELIMIT_PROPERTY = "rolloverAgeLimit";
		public const string ROLLOVERFILECOUNTLIMIT_PROPERTY = "rolloverFileCountLimit";
		
		public const string DEFAULT_LOG_FILE_PATH = "c:\\temp\\";
		public const string DEFAULT_ROLLOVERONSTARTUP = "true";
		/// <summary>
		/// A size limit of zero turns off size rollover, because ShouldRolloverOnSize returns false
		/// on zero.
		/// </summary>
		public const long NOROLLOVERONSIZE = 0;
		/// <summary>
		/// In kilobytes: RetrievePropertyValues multiplies by 1024, so 16000 becomes 16,384,000.
		/// </summary>
		public const long DEFAULT_ROLLOVERONSIZE = 16000;
		public const string DEFAULT_ROLLOVERONMIDNIGHT = "true";
		/// <summary>
		/// Zero for either limit means PurgeOldLogs skips that kind of purge.
		/// </summary>
		public const long DEFAULT_ROLLOVERAGELIMIT = 0L;
		public const long DEFAULT_ROLLOVERFILECOUNTLIMIT = 0L;


		/// <summary>
		/// These four stay at false/zero, with no rollover or purge, until RetrievePropertyValues
		/// first runs in StartupLogging.
		/// </summary>
		protected bool _rolloverOnMidnight;
		protected long _rolloverSize;
		private long _rolloverAgeLimit;
		private long _rolloverFileLimit;

		protected FileLogDevice _logDevice;
		private System.Threading.Timer twentyFourHourTimer; 
		
		/// <summary>
		/// Only settings not already present are written, so configured values win over these
		/// defaults.
		/// </summary>
		public FileLoggingMethod() 
		{
			LogManager manager = LogManager.Instance;
			if (!manager.HasBaseProperty(LOG_FILE_PATH_PROPERTY))
				manager.SetBaseProperty(LOG_FILE_PATH_PROPERTY, DEFAULT_LOG_FILE_PATH);
			if (!manager.HasBaseProperty(LOG_FILE_EXTENSION_PROPERTY))
				manager.SetBaseProperty(LOG_FILE_EXTENSION_PROPERTY, DEFAULT_LOG_FILE_EXTENSION);
			if (!manager.HasBaseProperty(ROLLOVERONSIZE_PROPERTY))
				manager.SetBaseProperty(ROLLOVERONSIZE_PROPERTY, DEFAULT_ROLLOVERONSIZE.ToString());
			if (!manager.HasBaseProperty(ROLLOVERONMIDNIGHT_PROPERTY))
				manager.SetBaseProperty(ROLLOVERONMIDNIGHT_PROPERTY, DEFAULT_ROLLOVERONMIDNIGHT);
			if (!manager.HasBaseProperty(ROLLOVERONSTARTUP_PROPERTY))
				manager.SetBaseProperty(ROLLOVERONSTARTUP_PROPERTY, DEFAULT_ROLLOVERONSTARTUP);
			if (!manager.HasBaseProperty(ROLLOVERAGELIMIT_PROPERTY))
				manager.SetBaseProperty(ROLLOVERAGELIMIT_PROPERTY, DEFAULT_ROLLOVERAGELIMIT.ToString());
			if (!manager.HasBaseProperty(ROLLOVERFILECOUNTLIMIT_PROPERTY))
				manager.SetBaseProperty(ROLLOVERFILECOUNTLIMIT_PROPERTY,
				DEFAULT_ROLLOVERFILECOUNTLIMIT.ToString());
			_logDevice = new FileLogDevice(SharedLog);
			
			DateTime d = DateTime.Now; 
			// Integer division rounds up to the next local midnight: at 15:00 on day N this gives
			// the start of day N+1, a due time of 9 hours, then every 24 hours.
			DateTime d2 = new DateTime((d.Ticks+TICKS_PER_DAY)/TICKS_PER_DAY*TICKS_PER_DAY);
			twentyFourHourTimer = 
				new System.Threading.Timer(new TimerCallback(TwentyFourHourTimerCallback), 
				null, d2-d, new TimeSpan(1,0,0,0,0));
		}
		~FileLoggingMethod() 
		{
			if ((_logDevice != null) && (!_logDevice.Disposed))
				_logDevice.CloseLog();
			twentyFourHourTimer.Dispose();
		}
		public string FileName 
		{
			get 
			{
				return _logDevice.FileName;
			}
		}
		/// <summary>
		/// Unlocked DeviceClosed check avoids taking the device lock on every write;
		/// DeviceClosedSync repeats it under the lock before opening.
		/// </summary>
		protected override void WriteToDevice(Log log, string xmlLogEntry)
		{
			if (_logDevice.Disposed) 
				return;
			if (_logDevice.DeviceClosed) 
			{
				if (_logDevice.DeviceClosedSync) 
				{
					try 
					{
						StartupLogging(log);
					} 
					catch (Exception e) 
					{
						// The entry that could not be written is echoed to stderr before the
						// exception goes back to the caller.
						try 
						{
							lock(Console.Error) 
							{
                                Console.Error.WriteLine(xmlLogEntry);
							}
						} 
						catch (Exception ) 
						{}

						throw e;
					}
				}
			}

			// GetPropertyChanged clears the flag, so settings are reread once per change.
			if (GetPropertyChanged())
				RetrievePropertyValues(log);

			// The else makes one rollover per write even when both day and size conditions hold.
			if (ShouldRolloverOnMidnight())
				RollLogOver(log);
			else if (ShouldRolloverOnSize())
				RollLogOver(log);

			// An ObjectDisposedException from the device drops this entry silently.
			try 
			{
				_logDevice.WriteLog(xmlLogEntry);
			} 
			catch (ObjectDisposedException ) 
			{}
		}

		protected virtual bool ShouldRolloverOnMidnight()
		{
			if (_rolloverOnMidnight) 
			{
				// Opened at 23:50 on day N, a write at 00:05 on day N+1 yields a day number
				// greater than OpenDay, so the file rolls.
				long posixDay = DateTime.Now.Ticks/TICKS_PER_DAY;
				return (posixDay > _logDevice.OpenDay);
			} 
			else 
			{
				return false;
			}
		}

		protected virtual bool ShouldRolloverOnStartup(Log log, string filename)
		{
			// Boolean.Parse throws on anything but true/false; when enabled, a file left by an
			// earlier run gets a timestamped name before a new one opens.
			if (!Boolean.Parse(LogManager.Instance.GetBaseProperty(log, ROLLOVERONSTARTUP_PROPERTY))) 
			{
				return false;
			} 
			else 
			{
                return File.Exists(filename);
			}
		}

		protected virtual bool ShouldRolloverOnSize()
		{
			if (_rolloverSize == 0L)
				return false;
			else {
				// FileLength is a running count (stream length at open plus characters written
				// plus two per line), not a fresh read of the file size.
				return (_logDevice.FileLength > _rolloverSize);
			}
		}

		/// <summary>
		/// Purging after the rename lets the just-renamed file count toward the age and count
		/// limits.
		/// </summary>
		protected void RollLogOver(Log log)
		{
			_logDevice.RollLogOver(log);
			PurgeOldLogs();
		}

		protected override void CloseLoggingStream()
		{
			_logDevice.CloseLog();
		}

		protected void RetrievePropertyValues(Log log)
		{
			_rolloverOnMidnight = 
				Boolean.Parse(LogManager.Instance.GetBaseProperty(log, ROLLOVERONMIDNIGHT_PROPERTY));

			// Kilobytes to bytes.
			_rolloverSize = 
				Int64.Parse(LogManager.Instance.GetBaseProperty(log, ROLLOVERONSIZE_PROPERTY))*1024;

			_rolloverAgeLimit = 
				Int64.Parse(LogManager.Instance.GetBaseProperty(log, ROLLOVERAGELIMIT_PROPERTY));

			_rolloverFileLimit = 
				Int64.Parse(LogManager.Instance.GetBaseProperty(log, ROLLOVERFILECOUNTLIMIT_PROPERTY));
		}

		protected void StartupLogging(Log log)
		{
			string logfile = LogManager.Instance.GetBaseProperty(log, LOG_FILE_PATH_PROPERTY);

			// Try to create intermediary directories that may be required
			try 
			{ 
				// The path setting is used as a directory here and as the start of the file name
				// in LogFileNamePrefix, so it needs a trailing separator as the default has;
				// failure is only reported and OpenLog then fails.
				if (!Directory.Exists(logfile))
					Directory.CreateDirectory(logfile);
			} 
			catch 
			{ 
				try 
				{
					lock(Console.Error)
					{
                        Console.Error.WriteLine(DateTime.Now + ". Unable to create log directory: "
							+ logfile);
					}
				} 
				catch (Exception ) 
                {}
			}

			RetrievePropertyValues(log);
                string filename = _logDevice.LogFileName(log);

			// Order matters: settings must be loaded and the old file renamed before OpenLog
			// appends to that name.
			if (ShouldRolloverOnStartup(log, filename))
				_logDevice.RenameLog(log, filename);
			_logDevice.OpenLog(log, filename);
				
			// Notify that we're logging on a device
			NotifyDeviceOpened(log);
			PurgeOldLogs();
		}

		public override string ToString()
		{
			return base.ToString() + " is logging to file " + _logDevice.FileName;
		}

		/// <summary>
		/// Runs on a timer thread each midnight, apart from any write.
		/// </summary>
		private void TwentyFourHourTimerCallback(object stateInfo)
		{
			PurgeOldLogs();
		}

		/// <summary>
		/// Purge files older than rolloverAgeLimit or exceeding our file count
		/// limit.
		/// 
		/// If the rolloverAgeLimit is zero, we'll leave files indefinately.
		/// If the rolloverFileCountLimit is zero, we'll leave all files.
		/// </summary>
		private void PurgeOldLogs()
		{

			try
			{
				// Get the base file path
				string filepath = _logDevice.FileName;
				// Splits the current file name into directory, base name and extension, such as
				// dir\appLog and .log. The extension starts at the last dot in the name.
				int position = filepath.LastIndexOf('\\');
				// Falls back to '/'; with neither separator, or no dot below, Substring throws and
				// the outer catch ends the purge without deleting.
				if (position<0)
					position = filepath.LastIndexOf('/');
				string dir_name = filepath.Substring(0,position);
				string file_name = filepath.Substring(position+1);
				position = file_name.LastIndexOf('.');
				string file_ext = file_name.Substring(position);
				file_name = file_name.Substring(0,position);

				// Check if directory exists
				if (!Directory.Exists(dir_name))
					return;

				if (_rolloverAgeLimit>0)
				{
					string[] full_file_names;
					string code;
					DateTime file_date;

					try // to enumerate the files
					{
						// The pattern matches eight characters, a hyphen and six characters
						// between base name and extension, the yyyyMMdd-HHmmss stamp RenameLog
						// inserts; the live file has no stamp, so it never matches.
						full_file_names=Directory.GetFiles(dir_name,file_name + "????????-??????" + file_ext);
					
						for (int i=0;i<full_file_names.Length;i++)
						{
							try // to purge file
							{
								// Takes the 15-character stamp just before the extension.
								code = full_file_names[i].Substring
									(full_file_names[i].Length - (file_ext.Length+15), 15);

								// Year, month, day, then after the hyphen at index 8, hour, minute
								// and second; a stamp that does not parse throws and the file is
								// kept.
								file_date = new DateTime(Convert.ToInt32(code.Substring(0,4)),
									Convert.ToInt32(code.Substring(4,2)),
									Convert.ToInt32(code.Substring(6,2)),
									Convert.ToInt32(code.Substring(9,2)),
									Convert.ToInt32(code.Substring(11,2)),
									Convert.ToInt32(code.Substring(13,2)));

								TimeSpan file_age = DateTime.Now - file_date;

								// Whole days only: with a limit of 7, a file 6 days 23 hours old
								// is kept.
								if (file_age.Days >= _rolloverAgeLimit)
									File.Delete(full_file_names[i]);
							}
							catch // silently keep file
							{
							}
						}
					}
					catch // silently skip
					{
					}				
				}
					
				if (_rolloverFileLimit>0)
				{
					string[] full_file_names;

					try // to enumerate the files
					{
						full_file_names=Directory.GetFiles(dir_name,file_name + "????????-??????" + file_ext);

						if ( full_file_names.Length > _rolloverFileLimit )
						{
							// The fixed-width stamp makes name order chronological, so the oldest
							// files come first; with 12 files and a limit of 10, the first 2 are
							// deleted.
							Array.Sort(full_file_names);

							// delete the difference
							int purge_files = full_file_names.Length - Convert.ToInt32(_rolloverFileLimit);
							for (int i=0;i<purge_files;i++)
							{
								try // to delete a file
								{
									File.Delete(full_file_names[i]);
								}
								catch // silently skip
								{
								}
							}
						}
					}
					catch // silently skip
					{
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// This class allows us to create modular devices on which logging
		/// occurs
		/// 
		/// In this case, it is an abstraction on a file.
		/// </summary>
		protected class FileLogDevice 
		{
			/// <summary>
			/// Day number from TICKS_PER_DAY at the last OpenLog; zero before any open.
			/// </summary>
			protected long m_LogOpenedDay = 0L;
			protected long m_LogFileLength = 0L;
			/// <summary>
			/// Chooses how LogFileNamePrefix builds the name.
			/// </summary>
			protected bool m_IsLogFileShared = false;

			protected FileStream m_FileStream = null;
			protected TextWriter m_PrintStream = null;
			protected string m_LogFileName = "";
			protected bool m_IsLogDisposed = false;

			public FileLogDevice(bool isShared) 
			{
				m_IsLogFileShared = isShared;
			}

			/// <summary>
			/// Marking disposed makes WriteToDevice stop writing to this device.
			/// </summary>
			~FileLogDevice() 
			{
				m_IsLogDisposed = true;
				CloseLog();
			}

			public bool DeviceClosed 
			{
				get 
				{
					return (m_PrintStream == null);
				}
			}
			/// <summary>
			/// Same test as DeviceClosed but under the device lock, so it waits for any OpenLog,
			/// CloseLog or rollover in progress.
			/// </summary>
			public bool DeviceClosedSync 
			{
				get 
				{
					lock (this) 
					{
						return (m_PrintStream == null);
					}
				}
			}
			public bool Disposed 
			{
				get 
				{
					return m_IsLogDisposed;
				}
			}
			public long FileLength 
			{
				get 
				{
					return m_LogFileLength;
				}
			}
			public long OpenDay 
			{
				get 
				{
					return m_LogOpenedDay;
				}
			}

			public string FileName 
			{
				get 
				{
					return m_LogFileName;
				}
			}

			/// <summary>
			/// Shared: path plus the global instanceName, or applicationName when that is empty.
			/// Otherwise the log's own instanceName alone, else global instanceName or
			/// applicationName plus the log name, e.g. c:\temp\ + Svc + Audit.
			/// </summary>
			public string LogFileNamePrefix(Log log) 
			{
				System.Text.StringBuilder tmp = new System.Text.StringBuilder();
				LogManager manager = LogManager.Instance;
				tmp.Append(manager.GetBaseProperty(log, LOG_FILE_PATH_PROPERTY));
				string full_application_name = null;
				if (m_IsLogFileShared)
					full_application_name = manager.GetBaseProperty("instanceName");
					else
						full_application_name = manager.GetBaseProperty(log, "instanceName", false);
				if (full_application_name==null || full_application_name=="")
				{
					if ( !m_IsLogFileShared )
						full_application_name = manager.GetBaseProperty("instanceName");
					if (full_application_name==null || full_application_name=="")
						full_application_name = manager.GetBaseProperty("applicationName");
					tmp.Append(full_application_name);
					if (!m_IsLogFileShared)
						tmp.Append(log.Name);
				}
				else
				{
					tmp.Append(full_application_name);
				}
				return tmp.ToString();
			}
			public string LogFileNameSuffix(Log log) 
			{
				return "." + LogManager.Instance.GetBaseProperty(log,LOG_FILE_EXTENSION_PROPERTY);
			}
			public string LogFileName(Log log) 
			{
				return LogFileNamePrefix(log) + LogFileNameSuffix(log);
			}

			public void WriteLog(string xmlLogEntry) 
			{
				lock (this) 
				{
					m_PrintStream.WriteLine(xmlLogEntry);
                    m_PrintStream.Flush();                    
					// Two extra characters per line for the line terminator feed the size rollover
					// estimate.
					m_LogFileLength += xmlLogEntry.Length+2;
				}
			}

			/// <summary>
			/// Holding the lock makes close, rename and reopen one step for other device calls; the
			/// new name is recomputed, so changed settings take effect here.
			/// </summary>
			public void RollLogOver(Log log) 
			{
				lock (this) 
				{
					CloseLog();
					RenameLog(log, m_LogFileName);
					OpenLog(log, LogFileName(log));
				}
			}

			protected internal void OpenLog(Log log, string filename) 
			{
				lock (this) 
				{
					try 
					{
						m_LogFileName = filename;
						// Append creates a missing file and positions at its end, so the tracked
						// length starts at the existing size.
						m_FileStream = new FileStream(filename, FileMode.Append);
						m_PrintStream = new StreamWriter(m_FileStream);
						m_LogFileLength = m_FileStream.Length;
						m_LogOpenedDay = DateTime.Now.Ticks/TICKS_PER_DAY;
					} 
					catch (IOException ioe) 
					{
						DateTime t = DateTime.Now;
						try 
						{
							lock(Console.Error) 
							{
                                Console.Error.WriteLine(t + ": Caught IOException: " + ioe.Message + " trying to open file named " + filename);
							}
						} 
						catch (Exception ) 
						{}

						// After a failed open, writes go to stderr and DeviceClosed reads false,
						// so later writes do not retry the open.
						m_PrintStream = Console.Error;
						throw ioe;
                    }
				}
			}

			/// <summary>
			/// WriteLog flushes after each line, so the writer holds no unwritten text when its
			/// stream is closed; nulling it makes the next write reopen through StartupLogging.
			/// </summary>
			public void CloseLog() 
			{
				lock (this) 
				{
					try 
					{
						if (m_FileStream != null) 
						{
							m_FileStream.Close();
							m_FileStream = null;
						}
						m_PrintStream = null;
					} 
					catch (Exception e) 
					{
						DateTime t = DateTime.Now;
						lock(Console.Error) 
						{
							try 
							{
                                Console.Error.WriteLine(t + ": Caught Exception: " + e.Message + " trying to close log file");
							} 
							catch (Exception ) 
							{}
						}
					}
				}
			}


			/// <summary>
			/// Target is prefix + current time as yyyyMMdd-HHmmss + suffix; if that name already
			/// exists, as with two rolls in one second, MoveTo fails, the failure is printed and
			/// the file stays and is appended to.
			/// </summary>
			protected internal void RenameLog(Log log, string filename) 
			{
				lock (this) 
				{
					string newFilename = LogFileNamePrefix(log);

					newFilename += DateTime.Now.ToString(m_DateTimeFormat);

					newFilename += LogFileNameSuffix(log);

                    FileInfo file = new FileInfo(filename);
                    FileInfo newFile = new FileInfo(newFilename);

					try 
					{ 
						file.MoveTo(newFile.FullName);
					}
					catch (Exception e) 
					{
						DateTime t = DateTime.Now;
						try 
						{
							lock(Console.Error) 
							{
                                Console.Error.WriteLine(t + ": Failed to rename file " + filename +
									" to " + newFilename + ": " + e.Message);
							}
						} 
						catch (Exception ) 
						{}
					}
				}
			}
		}
	}

	#endregion
}
