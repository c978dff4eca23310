using System;
using System.Collections;
using System.Threading;
using System.Reflection;

namespace Diagnostics.Logging.Applet
{
	/// <summary>
    ///  A LoggingMethod logs messages to either a file, the screen, sockets, or
	///  other media.
	/// </summary>
	public abstract class LoggingMethod
	{
		/// <summary>
		/// Gets a LoggingMethod instance, given the full class name.  This calls
		/// the GetInstance() function for the class, which all LoggingMethods
		/// must implement.  If the class can not be found or GetInstance()
		/// throws an exception, throws an exception.
		/// </summary>
		static internal LoggingMethod GetLoggingMethodFromString(string methodName)
		{
			// Type.GetType with a bare name only searches the calling assembly and mscorlib, so
			// classes in other assemblies need an assembly-qualified name. Null here means the
			// name did not resolve.
			Type loggingClass = Type.GetType(methodName);
			if (loggingClass == null)
				throw new System.ArgumentException("Could not locate a class named " + methodName);
			Type logMethod = typeof(LoggingMethod);
			// Reject classes that are not LoggingMethod subclasses up front; otherwise the cast
			// after Invoke would fail with a less useful InvalidCastException.
			if (logMethod.IsAssignableFrom(loggingClass) == false) 
			{
				throw new System.ArgumentException("Logging method Class "+methodName+" is not a legal subclass of LoggingMethod!");
			}
			
			// An empty Type array selects only the public parameterless overload of GetInstance.
			MethodInfo methodUnderLoggingClass = loggingClass.GetMethod("GetInstance", new Type[]{});
			if (methodUnderLoggingClass == null)
				throw new System.ArgumentException("Logging mechanism must have a public class called GetInstance that takes 0 arguments");

			// GetInstance is expected to be static, so the target argument is ignored. An
			// exception thrown inside it surfaces wrapped in TargetInvocationException.
			return (LoggingMethod) methodUnderLoggingClass.Invoke(loggingClass, new object[]{} );
		}

		/// <summary>
		/// The message for when a log is opened
		/// </summary>
		protected virtual void NotifyLogOpened(Log log)
		{
			LogManager manager = LogManager.Instance;
			String applicationName = manager.GetBaseProperty(log, "applicationName");
			String applicationVersion = manager.GetBaseProperty(log, "applicationVersion");
			String instanceName = manager.GetBaseProperty(log, "instanceName");
			String instanceVersion = manager.GetBaseProperty(log, "instanceVersion");

			// Please retain Source field as "this" to allow application to
			// distinguish between native log messages and these framework
			// log messages
			WriteOrQueue(new LogEntry(log,
				Thread.CurrentThread.Name,
				this.GetType().ToString(),
				3,
				DateTime.Now,
				"Log " + log.Name + " opened for " + applicationName +
				" version " + applicationVersion + ".  Instance name = " +
				instanceName + ", Instance version = " + instanceVersion
				));
			// Notify the device of the initial logging level
			WriteOrQueue(new LogEntry(log,
				Thread.CurrentThread.Name,
				this.GetType().ToString(),
				3,
				DateTime.Now,
				"Log " + log.Name + " is logging at level "+ log.LoggingLevel));
		}

		/// <summary>
		/// Log a notification that the logging device was opened.
		/// </summary>
		protected virtual void NotifyDeviceOpened(Log log)
		{
			LogManager manager = LogManager.Instance;
			String applicationName = manager.GetBaseProperty(log, "applicationName");
			String applicationVersion = manager.GetBaseProperty(log, "applicationVersion");
			String instanceName = manager.GetBaseProperty(log, "instanceName");
			String instanceVersion = manager.GetBaseProperty(log, "instanceVersion");

			// Please retain Source field as "this" to allow application to
			// distinguish between native log messages and these framework
			// log messages
			WriteLogEntry(new LogEntry(log,
				Thread.CurrentThread.Name,
				this.GetType().ToString(),
				3,
				DateTime.Now,
				"Logging device for " + log.Name + " opened for " + applicationName +
				" version " + applicationVersion + ".  Instance name = " +
				instanceName + ", Instance version = " + instanceVersion
				));
		}

		/// <summary>
		/// The message for when a log is closed
		/// </summary>
		protected virtual void NotifyLogClosed(Log log)
		{
			WriteOrQueue(new LogEntry(log,
				Thread.CurrentThread.Name,
				this.GetType().ToString(),
				3,
				DateTime.Now,
				"Log " + log.Name + " closed"));
		}

		/// <summary>
		/// Hands the entry to the writer thread when one is running, otherwise writes it directly.
		/// </summary>
		private void WriteOrQueue(LogEntry entry)
		{
			LogWriter writer = m_LogWriter;
			if (writer != null)
				writer.LogString(entry.Log, entry.LogDate, entry.ThreadName, entry.Source,
					entry.LogLevel, entry.LogString);
			else
				WriteLogEntry(entry);
		}

		static protected String m_TimeFormat = "HH:mm:ss.fff";
		static protected string m_StandardDateFormat = "yyyy-MM-dd";
		static protected string m_DateTimeFormat = "yyyyMMdd-HHmmss";
		static protected string[] m_LogLevel = new string[] 
			{ "Trace", "Detail", "Instrument Message", "Info", "Warning", "Error", "Critical Error"};
		
		/// <summary>
		/// Runs on the LogWriter thread, or on the closing thread during Purge. Each entry becomes
		/// a single XML line, with the message wrapped in CDATA so markup characters in it need no
		/// escaping.
		/// </summary>
		protected virtual void WriteLogEntry(LogEntry entry)
		{
			object entrySource = entry.Source;
			string sourceString = "";
			if (entrySource != null)
				sourceString = entrySource.GetType().FullName;
			// This assignment overwrites the type-name result above, so the source attribute is
			// always the string passed in when the entry was created.
			sourceString = entry.Source;

			DateTime logDate = entry.LogDate;
			// Example: a 14:05:09.123 entry on 2024-01-31 gets time="2024-01-31 14:05:09.123".
			// LogLevel must be 0 to 6, or the m_LogLevel lookup throws IndexOutOfRangeException.
			string logString = "<LogMessage time=\"" +
				logDate.ToString(m_StandardDateFormat) + " " +
				logDate.ToString(m_TimeFormat) +
				"\" source=\"" + sourceString + "\" logname=\"" + entry.Log.Name +
				"\" thread=\"" + entry.ThreadName +
				"\" severity=\"" + m_LogLevel[entry.LogLevel] + "\">" + 
				"<![CDATA[" + entry.LogString + "]]></LogMessage>";

			WriteToDevice(entry.Log, logString);

		}
		#region Members for each LoggingMethod Object

		/// <summary>
		/// A log entry is used to store delayed entries until they
		/// are written by the log writer.
		/// 
		/// </summary>
		protected class LogEntry
		{
			public LogEntry(Log log, string thread, string source, int logLevel, DateTime logDate, string logString)
			{
				m_Source = source;
				m_Log = log;
				m_Thread = thread;
				m_LogLevel = logLevel;
				m_LogDate = logDate;
				m_LogString = logString;
			}
            /// <summary>
            /// Store the object that caused this log entry to be thrown
            /// </summary>
			protected string m_Source;

            /// <summary>
            /// Store the log object that this log entry was written to
            /// </summary>
			protected Log m_Log;

            /// <summary>
            /// The name of the thread that this log entry was thrown in
            /// </summary>
			protected string m_Thread;

            /// <summary>
            /// The logging level of this message
            /// </summary>
			protected int m_LogLevel;

            /// <summary>
            /// The string to be logged
            /// </summary>
			protected string m_LogString;

            /// <summary>
            /// A message identify to transmit
            /// </summary>
			protected string m_LogMessageIdentifier;

            /// <summary>
            /// The date this log message occurred
            /// </summary>
			protected DateTime m_LogDate;

			public string Source
			{
				get
				{
					return m_Source;
				}
            }

            /// <summary>
            /// The specific Log object allocated for this log
            /// </summary>
			public Log Log
			{
				get
				{
					return m_Log;
				}
            }

            /// <summary>
            /// Thread name of thread that logged this entry
            /// </summary>
			public string ThreadName
			{
				get
				{
					return m_Thread;
				}
            }

            /// <summary>
            /// The logging level of this message
            /// </summary>
			public int LogLevel
			{
				get
				{
					return m_LogLevel;
				}
            }

            /// <summary>
            /// The string that was logged
            /// </summary>
			public string LogString
			{
				get
				{
					return m_LogString;
				}
            }

            /// <summary>
            /// The date that the log message was timestamped
            /// </summary>
			public DateTime LogDate
			{
				get
				{
					return m_LogDate;
				}
			}

		}

		/// <summary>
		/// This allows us to export the name of this method
		/// to mechanisms like LogManagerGUI, so that they
		/// know which method is being referenced.
		/// </summary>
		public String Name
		{
			get 
			{
				return this.GetType().FullName;
			}
		}

        #endregion

		#region Control Loging Method

		/// <summary>
		/// The LogWriter.  Queues log entries and writes them
		/// on a separate background thread.
		/// </summary>

		protected class LogWriter
		{
			private LoggingMethod m_LoggingMethodInstance;
			protected Queue m_Queue;
			protected bool m_Cancelled = false;
			private bool m_IsLogDisposed = false;
			private Thread m_Thread;

			/// <summary>
			/// The thread is created here but does not run until Start is called.
			/// </summary>
			public LogWriter(LoggingMethod enclosingInstance)
			{
				m_LoggingMethodInstance = enclosingInstance;
				m_Queue = new Queue();
				m_Thread = new Thread(new ThreadStart(Run));
				// As a background thread, the writer does not keep the process alive at exit, so
				// entries still queued then may be lost.
				m_Thread.IsBackground = true;
			}

			~LogWriter()
			{
				m_Cancelled = true;
				m_IsLogDisposed = true;
			}

			/// <summary>
			/// This function is to the LogWriter what LoggingMethod.LogString
			/// is to LoggingMethod.
			/// 
			/// Queue a string to be logged to the current logging device
			/// </summary>
			/// <param name="log"> The log object that is logging this request</param>
			/// <param name="thread"> The thread that requested to log this message</param>
			/// <param name="source"> The Class of the object that logged this message</param>
			/// <param name="loggingLevel"> The logging level for this message</param>
			/// <param name="logString"> The string to be logged.</param>
			public void LogString(Log log, DateTime dateTime, string thread, string source, 
								int loggingLevel, string logString)
			{
				AddEntry(new LogEntry(log, thread, source, loggingLevel, dateTime, logString));
			}

			/// <summary>
			/// Add an entry to the log, and send a notification that something
			/// has been added to the queue
			/// </summary>
			/// <param name="entry"> A LogEntry</param>
			private void AddEntry(LogEntry entry)
			{
				// Pulse wakes the writer if it is blocked in Monitor.Wait on the same SyncRoot.
				// Enqueue and Pulse share one lock so the wakeup cannot be lost between them.
				lock(m_Queue.SyncRoot)
				{
					m_Queue.Enqueue(entry);
					Monitor.Pulse(m_Queue.SyncRoot);
				}
			}

			/// <summary>
			/// This function is the run method for the LogWriter thread.  It
			/// basically waits for stuff to be put onto the Queue, and then
			/// pulls it off, and does the writing.
			/// </summary>
			public void Run()
			{
				try
				{					
					// Outer loop: sleep while the queue is empty, then drain it. Each entry is
					// written outside the lock so producers are not blocked by slow device I/O.
					while (!m_Cancelled)
					{
						// We want to avoid locking the write queue while
						// calling m_LoggingMethodInstance.WriteLogEntry.  However,
						// we do not want to spin through the while loop when
						// there are no entries - therefore, wait until
						// something comes into the queue.
						if (m_Queue.Count == 0)
						{
							try
							{
								lock (m_Queue.SyncRoot)
								{
									// Checking the flag again under the lock stops the thread from
									// waiting after Cancel has already pulsed, which would block
									// forever.
									if (!m_Cancelled && m_Queue.Count == 0)
										Monitor.Wait(m_Queue.SyncRoot);
								}
							}
							catch (Exception )
							{}
						}
						if (!m_Cancelled)
						{
							// Process as much stuff as we can get away with.

							while (m_Queue.Count>0)
							{
								LogEntry entry = null;
								try
								{
									lock (m_Queue.SyncRoot)
									{
										// Only the dequeue is locked. A failure writing one entry
										// is reported to stderr and the loop moves on to the next
										// entry.
										entry = (LogEntry)m_Queue.Dequeue();
                                    }
									m_LoggingMethodInstance.WriteLogEntry(entry);
								}
								catch (Exception exception)
								{
									try
									{
										lock(Console.Error) 
										{
											if (entry != null)
												Console.Error.WriteLine("Exception while processing log queue entry: " +
													entry.LogString + ". Exception: " + exception.ToString());
												else
													Console.Error.WriteLine("Exception while processing log queue in " +
														GetType().FullName + ": " + exception.ToString());
										}
									}
									catch (Exception)
									{}
								}
							}
						}
					}
				}
				catch (ThreadAbortException ) 
				{
					// silently die 
				}
				catch (Exception exception)
				{
					try
					{
						lock(Console.Error) 
						{
							Console.Error.WriteLine("Exception occurred in LogWriter.  Thread aborting.  Exception: " + exception);
						}
					}
					catch (Exception)
					{}
				}
			}

			/// <summary>
			/// Stop the queue, and tell it to finish up quickly
			/// </summary>
			public void Cancel()
			{
				// Setting the flag first and then pulsing under the lock makes a waiting writer
				// wake, see m_Cancelled, and exit its loop. Entries still queued are left for
				// Purge.
				m_Cancelled = true;
				if (!m_IsLogDisposed) 
				{ 
					lock (m_Queue.SyncRoot) 
					{ 
						Monitor.Pulse(m_Queue.SyncRoot); 
					} 
				}
			}

            /// <summary>
            /// What should the thread priority of this log writer be?
            /// </summary>
			public ThreadPriority Priority
			{
				get
				{
					return m_Thread.Priority;
				}
				set 
				{
					m_Thread.Priority = value;
				}
			}

            /// <summary>
            /// Start the underlying thread
            /// </summary>
			public virtual void Start()
			{
				m_Thread.Start();
			}

            /// <summary>
            /// Wait until after the normal write queue termimnates before
            /// allowing the remainder of the thread to execute.
            /// </summary>
			public void Join()
			{
				if (!m_IsLogDisposed)
				{
					if (m_Thread.IsAlive)
						m_Thread.Join();
				}
			}

			/// <summary>
			/// Flush the existing queue, and write all the entries
			/// 
			/// 1 entry/read
			/// </summary>
			public void Purge()
			{
				// Writes whatever Cancel left in the queue on the calling thread. It is meant to
				// run after Join, so the writer thread is no longer competing for entries.
				if (!m_IsLogDisposed)
				{
					lock (m_Queue.SyncRoot)
					{
						while (m_Queue.Count>0)
						{
							m_LoggingMethodInstance.WriteLogEntry((LogEntry)m_Queue.Dequeue());
						}
					}
				}
			}

            /// <summary>
            /// The number of log entries in the write queue
            /// </summary>
			public int Count
			{
				get
				{
					return m_Queue.Count;
				}
			}

		}

		protected LogWriter m_LogWriter = null;
		protected bool IsManagerPropertyChanged = false;

		/// <summary>
		/// Passed to FileLogDevice to choose between one shared file per instance and a separate
		/// file per log.
		/// </summary>
		protected abstract bool SharedLog{ get; }
		
		/// <summary>
		/// A list of current logs that are referencing this logging instance
		/// </summary>
		protected ArrayList m_Logs;

		public LoggingMethod() 
		{
			m_Logs = new ArrayList(10);
		}

		internal void ManagerPropertyChanged()
		{
			IsManagerPropertyChanged = true;
		}

		/// <summary>
		/// Clears the propertychanged flag and returns the value of it
		/// </summary>
		protected bool GetPropertyChanged()
		{
			// Read-and-clear, so a property change triggers exactly one reload on the next write.
			bool changed = IsManagerPropertyChanged;
			IsManagerPropertyChanged = false;
			return changed;
		}

		internal virtual void LogString(Log log, String thread, String source,
								 int loggingLevel, String logString)
		{
			// Locks this so the call cannot see m_LogWriter while OpenForLog or CloseForLog is
			// replacing it. Calling before any OpenForLog fails with a null m_LogWriter.
			lock (this) 
			{
				m_LogWriter.LogString(log, DateTime.Now, thread, source, loggingLevel, logString);
            }
		}

		internal virtual void LogString(Log log, DateTime dateTime, string thread, string source, 
							 int loggingLevel, string logString)
		{
			lock (this) 
			{
				m_LogWriter.LogString(log, dateTime, thread, source, loggingLevel, logString);
            }
		}

		internal virtual void LogLoggingLevelChange(Log log, int loggingLevel)
		{
		// Notify the device of the changed logging level
				LogString(log,
						  Thread.CurrentThread.Name,
						  this.GetType().ToString(),
						  3,
					"Log " + log.Name +
					" is logging at level " + loggingLevel);            
		}

		internal virtual void OpenForLog(Log log)
		{
            lock (this)
            {
                // The writer thread is created lazily by the first log that opens and shared by
                // every later log.
                if (m_LogWriter == null)
                {
                    m_LogWriter = new LogWriter(this);
                    m_LogWriter.Priority = ThreadPriority.Lowest;
                    m_LogWriter.Start();
                }

                // Opening the same log twice adds no second reference and posts no second "opened"
                // message.
                if (!m_Logs.Contains(log))
                {
                    m_Logs.Add(log);
				NotifyLogOpened(log);
			}
            }

        }

		/// <summary>
		/// If a log no longer references a LoggingMethod, it informs it of
		/// that fact.  If it was the last Log informing it of this, Close
		/// the logging stream.
		/// </summary>
		/// <param name="log"> A reference to the Log that no longer references
		/// the LoggingMethod</param>
		internal virtual void CloseForLog(Log log)
		{
			lock (this)
			{
                if (m_Logs.Contains(log))
                {
                    m_Logs.Remove(log);

                    // Only the last log to close shuts things down. Order matters: cancel, wait
                    // for the thread to exit, flush leftovers on this thread, post the close
                    // notice, then close the stream.
                    if (m_Logs.Count <= 0)
                    {
                        m_LogWriter.Cancel();
                        // Wait until the thread terminates
                        m_LogWriter.Join();
                        m_LogWriter.Purge();
                        m_LogWriter = null;

                        // m_LogWriter is already null here, so this notice goes through
                        // WriteLogEntry straight to the device instead of the queue.
                        NotifyLogClosed(log);

				CloseLoggingStream();
			}
					else
						NotifyLogClosed(log);}

            }
		}

		/// <summary>
		/// Performs a "safe" shutdown of the logging method.
		/// 
		/// By safe, we mean:
		/// 
		/// Logs are not waited on or given notice, to try and provide
		/// a quick shutdown
		/// 
		/// </summary>
		internal virtual void Shutdown()
		{
			// Queued entries are dropped and no close notices are written, so shutdown does not
			// wait on the writer thread.
			m_Logs.Clear();
			m_Logs = null;
			m_LogWriter.Cancel();
			m_LogWriter = null;
			CloseLoggingStream();
		}

		protected abstract void CloseLoggingStream();

		/// <summary>
		/// Where this enherited function is called, you must be
		/// wrapped in a sync(this)
		/// </summary>
		/// <param name="log"></param>
		/// <param name="xmlLogEntry"></param>
		protected abstract void WriteToDevice(Log log, string xmlLogEntry);
        
        public override string ToString()
        {
            return this.Name;
        }

		#endregion
	}
}
