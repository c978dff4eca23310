using System;
using System.Collections;
using System.Threading;

namespace Diagnostics.Logging.Applet
{
    /// <summary>
    /// A named log that passes entries at or above its level to every attached LoggingMethod. Level
    /// 7 pauses the log and closes its methods for this log.
    /// </summary>
    public class Log
    {
        public const int LOG_LEVEL_DEACTIVATE = 7;  // Suspend Logging
        public const int LOG_LEVEL_CRITICAL_ERROR = 6;  // Fatal Error conditions
        public const int LOG_LEVEL_ERROR = 5;  // Recoverable Errors
        public const int LOG_LEVEL_WARNING = 4;  // Correctable Error or unusual conditions
        public const int LOG_LEVEL_INFO = 3;  // Information 
        public const int LOG_LEVEL_EQUIPMENT_MESSAGE = 2;  // Equipment Message (normal operation)
        public const int LOG_LEVEL_DETAIL = 1;  // Detail (for debug)
        public const int LOG_LEVEL_TRACE = 0;  // Trace (for debug, function/method call in/out)


        // the name that the log should be referred to by
        protected string m_LogName;

        // This Is To Keep Track Of The Logging Level
        protected int m_CurrentLoggingLevel;

        // the collection of logging methods.  Each logging method corresponds directly to some logging method (eg writing to a file,
        // NT event log, database, etc.)
        protected System.Collections.ArrayList m_LoggingMethods;

        // this is the time that the log was initially opened.
        protected System.DateTime m_DateOpened;

        // this flag is used to see if the log has been shut down or not
        private bool m_IsLogClosed = false;

        internal Log(string name)
        {
            m_LoggingMethods = new System.Collections.ArrayList(1);
            m_DateOpened = System.DateTime.Now;
            m_LogName = name;
            ResetProperties(LogManager.Instance);
        }

        internal Log(string name, LogManager manager)
        {
            m_LoggingMethods = new System.Collections.ArrayList(1);
            m_DateOpened = System.DateTime.Now;
            m_LogName = name;
            ResetProperties(manager);
        }

        internal void NotifyPropertyChanged()
        {
            // Always reads from LogManager.Instance, even when this log was built with another
            // manager. An unparsable level throws here, whereas ResetProperties falls back to the
            // default level.
            String propertyValue = LogManager.Instance.GetBaseProperty(this, LogManager.PROPERTY_LOGGING_LEVEL);
            LoggingLevel = Int32.Parse(propertyValue);
            for (int index = 0; index < m_LoggingMethods.Count; index++ )
                ((LoggingMethod) m_LoggingMethods[index]).ManagerPropertyChanged();
        }
		
        /// <summary>
        /// Gets the date that the log was first opened for logging.
        /// </summary>
        public System.DateTime DateOpened
        {
            get
            {
                return m_DateOpened;
            }
        }

        /// <summary>
        /// Gets the collection of logging methods that describes how the log should be logged.
        /// </summary>
        /// <remarks>
        /// You can add more than one logging method to the log.  You must take care not to add
        /// more than 1 instance of a logging method to a given log. 
        /// </remarks>
        public System.Collections.ArrayList LoggingMethods
        {
            get
            {
                return m_LoggingMethods;
            }
        }

        /// <summary>
        /// Gets the name that the log should be referred to as.
        /// </summary>
        public string Name
        {
            get
            {
                return m_LogName;
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not the log is open and can be logged to.
        /// </summary>
        public bool Open
        {
            get
            {
                return (m_CurrentLoggingLevel != LOG_LEVEL_DEACTIVATE);
            }
        }

        /// <summary>
        /// Gets or sets the logging level.  Valid values range from 0 to 7 with the following meanings:
        /// 7: Pause logging
        /// 6: Log Critical Errors
        /// 5: Log Errors
        /// 4: Log Warnings
        /// 3: Log Information
        /// 2: Log Equipment Messages
        /// 1: Log Detail
        /// 0: Log Trace
        /// </summary>
	    public int LoggingLevel
	    {
		    get { return m_CurrentLoggingLevel; }
		    set
            {
                lock (this)
                {
                    if (value != m_CurrentLoggingLevel)
                    {
                        if (value > LOG_LEVEL_DEACTIVATE || value < 0)
                        {
                            throw new System.ArgumentException("Logging level must be from " + LOG_LEVEL_TRACE + " to " + LOG_LEVEL_DEACTIVATE);
                        }

                        LoggingMethod method = null;

                        // Moving to 7 closes every method, and leaving 7 reopens them and restarts
                        // DateOpened. Only a change between two active levels is reported to the
                        // methods through LogLoggingLevelChange.
                        if (value == LOG_LEVEL_DEACTIVATE)   // pause logging
                        {
                            if (m_CurrentLoggingLevel != LOG_LEVEL_DEACTIVATE)
                            {
                                for (IEnumerator enumerator = m_LoggingMethods.GetEnumerator(); enumerator.MoveNext(); )
                                {
                                    method = (LoggingMethod) enumerator.Current;
                                    method.CloseForLog(this);
                                }
                            }
                        }
                        else if (m_CurrentLoggingLevel == LOG_LEVEL_DEACTIVATE)    // resume logging
                        {
                            for (IEnumerator enumerator = m_LoggingMethods.GetEnumerator(); enumerator.MoveNext(); )
                            {
                                method = (LoggingMethod) enumerator.Current;
                                method.OpenForLog(this);
                            }
                            m_DateOpened = System.DateTime.Now;		// reset the date when the log was opened
                        }

                        if (value != LOG_LEVEL_DEACTIVATE && m_CurrentLoggingLevel != LOG_LEVEL_DEACTIVATE)  // not changing from pausing to resuming or vice versa
                        {
                            for (IEnumerator enumerator = m_LoggingMethods.GetEnumerator(); enumerator.MoveNext(); )
                            {
                                method = (LoggingMethod) enumerator.Current;
                                method.LogLoggingLevelChange(this, value);
                            }
                        }

                        // Assigned last, because the branches above compare against the old level.
                        m_CurrentLoggingLevel = value;
                    }
                }
            }
	    }
        
        /// <summary>
        /// Resets the logging level and removes all logging methods and then adds only those that are configured.
        /// </summary>
        /// <param name="manager">Manager from which this log will pull its properties from.</param>
        internal void ResetProperties(LogManager manager)
        {
            String propertyValue = manager.GetBaseProperty(this, LogManager.PROPERTY_LOGGING_LEVEL);

            try
            {
                // An unparsable or missing (null) value falls back to DEFAULT_LOGGING_LEVEL.
                // Unlike the LoggingLevel setter, this assigns the field directly: no range check
                // is made and no method is notified.
                m_CurrentLoggingLevel = System.Int32.Parse(propertyValue);
            }
            catch (System.Exception)
            {
                try
                {
                    lock (System.Console.Error)
                    {
                        System.Console.Error.WriteLine("loggingLevel is missing or has an invalid value: " + propertyValue);
                    }
                }
                catch (System.Exception) {}
                m_CurrentLoggingLevel = LogManager.DEFAULT_LOGGING_LEVEL;
            }

            System.Console.Out.WriteLine("Initializing log named " + m_LogName + " at logging level " + m_CurrentLoggingLevel);

            // Remove all logging methods and re-add them.
            RemoveAllLoggingMethods();

            propertyValue = manager.GetBaseProperty(this, LogManager.PROPERTY_LOGGING_METHOD);
            // The method names are separated by ';' and trimmed. An empty segment, for example
            // from a trailing ';', still goes through AddLoggingMethod, and a name the factory
            // rejects is reported and skipped. A null property value makes Split throw.
            String[] loggingMethodNames = propertyValue.Split(';');
            for (int i = 0; i < loggingMethodNames.Length; i++)
                AddLoggingMethod(loggingMethodNames[i].Trim());
        }


        // LOGGING METHODS

        // these methods deal with adding and removing methods that the logger uses to log entries

        public LoggingMethod AddLoggingMethod(String loggingMechanismName)
        {
            LoggingMethod newMethod; 

            lock (this)
            {
                newMethod = null;
		
                System.Console.Out.WriteLine("  Adding log method " + loggingMechanismName + " to log " + Name);

                // Names are unique within a log. A duplicate is refused with a null return, so the
                // same method is not opened twice for one log.
                if (GetLoggingMechanism(loggingMechanismName) != null)
                {
                    // Attempting to reopen an already open logging method.  Ignore this and return null.
                    try
                    {
                        lock (System.Console.Error)
                        {
                            System.Console.Error.WriteLine("Error: Tried to open an already open logging method: " + loggingMechanismName);
                            System.Console.Error.WriteLine("Ignoring the call to re-open the logging method");
                        }
                    }
                    catch (System.Exception) {}
                    return null;
                }

                try
                {
                    newMethod = LoggingMethod.GetLoggingMethodFromString(loggingMechanismName);
                }
                catch (System.Exception e)
                {
                    try
                    {
                        lock (System.Console.Error)
                        {
                            System.Console.Error.WriteLine("Exception caught: " + e.Message);
                            System.Console.Error.WriteLine("Unable to open logging method " + loggingMechanismName + " for log " + Name);
                        }
                    }
                    catch (System.Exception) {}
                    return null;
                }

                // Open the logging method for logging.  NOTE: This is NOT necessarily the same as the logging mechanism being "open" (since other logs could be using it).
                newMethod.OpenForLog(this);

                m_LoggingMethods.Add(newMethod);	
            }

            return newMethod;
        }

        ~Log()
        {
            // The finalizer closes the methods only when the level is not 7, because reaching
            // level 7 has already closed them.
            if (Open)  // we didn't explicitly close the logger
                RemoveAllLoggingMethods();
        }

        /// <summary>
        /// Gets the specific logging mechanism with the given name that is in use by this log.
        /// </summary>
        /// <param name="loggingMechanismName">The logging mechanism name</param>
        /// <returns>The logging mechanism with the given name or null if it is not being used by this log.</returns>
        public LoggingMethod GetLoggingMechanism(String loggingMechanismName)
        {
            LoggingMethod mechanism;

            lock (this)
            {
                mechanism = null;
                for (IEnumerator enumerator = m_LoggingMethods.GetEnumerator(); enumerator.MoveNext(); )
                {
                    mechanism = (LoggingMethod) enumerator.Current;
                    if (mechanism.Name.Equals(loggingMechanismName))
                    {
                        return mechanism;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Logs the string to this log with the given logging level.
        /// </summary>
        /// <param name="thread">Name of the current thread.</param>
        /// <param name="source">Source of the logged entry.  This can be a component name and a message indicating where the message is logged.</param>
        /// <param name="loggingLevel"></param>
        /// <param name="logString"></param>
        /// <param name="dateTime"></param>
        public void LogString(String thread, String source, int loggingLevel, String logString, System.DateTime dateTime)
        {
            lock (this)
            {
                if (m_IsLogClosed)
                {
                    return;
                }

                // A lower number means more detail, so an entry passes when its level is at least
                // the current level. AlwaysLog uses 7, which passes every level the setter allows.
                if (loggingLevel >= m_CurrentLoggingLevel)
                {
                    LoggingMethod method = null;
                    for (IEnumerator enumerator = m_LoggingMethods.GetEnumerator(); enumerator.MoveNext(); )
                    {
                        method = (LoggingMethod) enumerator.Current;

                        // A failure in one method is reported on stderr and does not stop the
                        // remaining methods from receiving the entry.
                        try
                        {
                            method.LogString(this, dateTime, thread, source, loggingLevel, logString);
                        }
                        catch
                        {
                            try
                            {
                                lock (System.Console.Error)
                                {
                                    System.Console.Error.WriteLine("Failed to write log entry to " + method.Name);
                                }
                            }
                            catch (System.Exception) {}
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Logs the string to this log with the given logging level.
        /// </summary>
        /// <param name="source">Source of the logged entry.  This can be a component name and a message indicating where the message is logged.</param>
        /// <param name="logString"></param>
        /// <param name="loggingLevel"></param>
        private void LogString(String source, String logString, int loggingLevel)
        {
            // A null source becomes an empty string. The thread name may still be null for threads
            // that were never named.
            if (source == null)
                LogString(Thread.CurrentThread.Name, "", loggingLevel, logString, System.DateTime.Now);
            else
                LogString(Thread.CurrentThread.Name, source, loggingLevel, logString, System.DateTime.Now);
        }

        /// <summary>
        /// Removes all logging methods from the log after closing them for this log.
        /// </summary>
        public void RemoveAllLoggingMethods()
        {
            lock (this)
            {
                LoggingMethod method = null;
                for (IEnumerator enumerator = m_LoggingMethods.GetEnumerator(); enumerator.MoveNext(); )
                {
                    method = (LoggingMethod) enumerator.Current;
                    method.CloseForLog(this);
                }
                ArrayList localRef = m_LoggingMethods;
                // Clears the list after every method has been closed, leaving no open method
                // outside the list.
                localRef.RemoveRange(0, localRef.Count);
            }
        }


        // LOGGING METHODS -- 
        // NOTE:  Use a single method (eg info) for all message types (eg equipment messages, info, detail) so that only one call needs to be
        // changed if we need to change the functionality of this class
	
        /// <summary>
        /// Writes a message detailing some critical error condition.
        /// </summary>
        /// <param name="source">Source of the message.  This can simply be the component that it comes from or can contain more information.</param>
        /// <param name="message">The actual log entry.</param>
        public void CriticalError(String source, String message)
        {
            LogString(source, message, LOG_LEVEL_CRITICAL_ERROR); 
        }

        /// <summary>
        /// Writes a message detailing something without logging it unless the log level is low enough.
        /// </summary>
        /// <param name="source">Source of the message.  This can simply be the component that it comes from or can contain more information.</param>
        /// <param name="message">The actual log entry.</param>
        public void Detail(String source, String message)
        {
            LogString(source, message, LOG_LEVEL_DETAIL);
        }

        /// <summary>
        /// Writes a message detailing something that has gone wrong.
        /// </summary>
        /// <param name="source">Source of the message.  This can simply be the component that it comes from or can contain more information.</param>
        /// <param name="message">The actual log entry.</param>
        public void Error(String source, String message)
        {
            LogString(source, message, LOG_LEVEL_ERROR);
        }
        
        /// <summary>
        /// Writes a message detailing something generic that needs to go in the log.
        /// </summary>
        /// <param name="source">Source of the message.  This can simply be the component that it comes from or can contain more information.</param>
        /// <param name="message">The actual log entry.</param>
        public void Info(String source, String message)
        {
            LogString(source, message, LOG_LEVEL_INFO);
        }

        /// <summary>
        /// Writes a message detailing something that is part of the normal execution path for the component generating it.  This is almost
        /// never switched off since you shouldn't be generating them if you don't want to log them.
        /// </summary>
        /// <param name="source">Source of the message.  This can simply be the component that it comes from or can contain more information.</param>
        /// <param name="message">The actual log entry.</param>
        /// <param name="messageID">The message identifier for use by an equipmented message converter.</param>
        public void EquipmentMessage(String source, String message, String messageID)
        {
            // messageID is accepted but not passed on.
            LogString(source, message, LOG_LEVEL_EQUIPMENT_MESSAGE);
        }

        /// <summary>
        /// Writes a message detailing the execution path of the application.
        /// </summary>
        /// <param name="source">Source of the message.  This can simply be the component that it comes from or can contain more information.</param>
        /// <param name="message">The actual log entry.</param>
        public void Trace(String source, String message)
        {
            LogString(source, message, LOG_LEVEL_TRACE);
        }

        /// <summary>
        /// Writes a message detailing some normal error condition that is non-critical.
        /// </summary>
        /// <param name="source">Source of the message.  This can simply be the component that it comes from or can contain more information.</param>
        /// <param name="message">The actual log entry.</param>
        public void Warning(String source, String message)
        {
            LogString(source, message, LOG_LEVEL_WARNING);
        }

        /// <summary>
        /// Logs a message that should always be logged regardless of the log level.
        /// </summary>
        /// <param name="source">Source of the message.  This can simply be the component that it comes from or can contain more information.</param>
        /// <param name="message">The actual log entry.</param>
        public void AlwaysLog(String source, String message)
        {
            LogString(source, message, LOG_LEVEL_DEACTIVATE);
        }

        /// <summary>
        /// Closes this log and causes all log entries to be lost.  
        /// </summary>
        public void Shutdown()
        {
            // The flag makes repeated calls do nothing. Once set, LogString drops every entry, and
            // nothing shown here clears the flag again.
            if (m_IsLogClosed == false)
            {
                m_IsLogClosed = true;
                RemoveAllLoggingMethods();
            }
        }
    }
}
