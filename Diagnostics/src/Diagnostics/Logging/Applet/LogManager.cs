using System;
using System.Collections;
using System.Collections.Specialized;

namespace Diagnostics.Logging.Applet
{
    /// <summary>
    /// Contains the collection of all logs for a particular application.  
    /// Also stores the properties by which the logs are configured.
    /// </summary>
    public class LogManager
    {
        // the properties names that the properties are listed under
        public const String PROPERTY_APPLICATION_NAME = "applicationName";
        public const String PROPERTY_APPLICATION_VERSION = "applicationVersion";
        public const String PROPERTY_INSTANCE_NAME = "instanceName";
        public const String PROPERTY_INSTANCE_VERSION = "instanceVersion";
        public const String PROPERTY_LOGGING_LEVEL = "loggingLevel";       
        public const String PROPERTY_LOGGING_METHOD = "loggingMechanism";

		public const String DEFAULT_APPLICATION_NAME = "app";
        public const String DEFAULT_APPLICATION_VERSION = "";
        public const String DEFAULT_INSTANCE_NAME = "";
        public const String DEFAULT_INSTANCE_VERSION = "";
        /// <summary>
        /// Warning (4) is the default, so Trace, Detail, Equipment and Info entries are filtered
        /// out unless a level is configured.
        /// </summary>
        public static readonly int DEFAULT_LOGGING_LEVEL = Log.LOG_LEVEL_WARNING;
        public static readonly String DEFAULT_LOGGING_MECHANISM = typeof(SharedFileLoggingMethod).FullName;
        public const String MONITOR_LOG_NAME = "MonitorLog";

        // this Collections is the collection of Logs that the LogManager knows about
		protected ArrayList m_Logs;

		// the properties of the log system
		protected NameValueCollection _baseProperties;

		protected static LogManager _singleton = null;

        /// <summary>
        /// Protected constructor so that no more than one LogManager instance can be created
        /// </summary>
        protected LogManager()
        {
            _baseProperties = new System.Collections.Specialized.NameValueCollection();
            InitializeManager();
        }
        
        private void InitializeManager()
        {
            m_Logs = new System.Collections.ArrayList(10);
            _baseProperties[PROPERTY_APPLICATION_NAME] = DEFAULT_APPLICATION_NAME;
            _baseProperties[PROPERTY_APPLICATION_VERSION] = DEFAULT_APPLICATION_VERSION;
            _baseProperties[PROPERTY_INSTANCE_NAME] = DEFAULT_INSTANCE_NAME;
            _baseProperties[PROPERTY_INSTANCE_VERSION] = DEFAULT_INSTANCE_VERSION;
            _baseProperties[PROPERTY_LOGGING_LEVEL] = DEFAULT_LOGGING_LEVEL.ToString();
            _baseProperties[PROPERTY_LOGGING_METHOD] = DEFAULT_LOGGING_MECHANISM;
        }

        /// <summary>
        /// Gets a singleton instance of LogManager.  This method always returns the same instance
        /// of LogManager and creates it if it doesn't already exist yet.
        /// </summary>
        /// <returns>A singleton instance of LogManager that provides access to all the Logs.  This method never returns null.</returns>
        public static LogManager Instance
        {
            get
            {
                // The lazy creation is not synchronised, so two threads calling this at the same
                // time could each build a manager.
                if (_singleton == null)
                    _singleton = new LogManager();
                return _singleton;
            }
        }

        /// <summary>
        /// Gets the LogManager that is already initialized and is globally accessible but
        /// does not have side effects like Instance does.
        /// </summary>
        public static LogManager Singleton
        {
            get
            {
                // Returns null until Instance has been read at least once.
                return _singleton;
            }
        }

        /// <summary>
        /// Gets the log with the given name.  If the log doesn't exist, it is created.
        /// </summary>
        /// <param name="logName">The name of the log to return.  If this log doesn't exist, it is created.  </param>
        /// <returns>The Log instance for this manager. </returns>
        public Log GetLog(String logName)
        {
            Log log = null;

            try
            {
                // Lookup and creation happen under one lock, so a name maps to a single Log within
                // this manager. Any exception is swallowed and yields null.
                lock (this)
                {
                    // See if the log already exists
                    for (IEnumerator e = Elements(); e.MoveNext();)
                    {
                        Log testLog = (Log) e.Current;
                        if (testLog.Name.Equals(logName))
                        {
                            log = testLog;
                            break;
                        }
                    }

                    // The log doesn't exist yet, so we'll have to create it
                    if (log == null)
                    {
                        log = new Log(logName, this);
                        m_Logs.Add(log);
                    }
                }
            }
            catch (System.Exception) {}

            return log;
        }

        /// <summary>
        /// Gets an enumerator that contains all logs for this manager.
        /// </summary>
        /// <returns>The enumerator of logs.</returns>
        public System.Collections.IEnumerator Elements()
        {
            lock (this)
            {
                // The enumerator is returned after the lock is released, so a caller that walks it
                // without holding the manager lock is not protected against concurrent GetLog
                // additions.
                return m_Logs.GetEnumerator();
            }
        }

        /// <summary>
        /// Resets the logging levels of all logs by looking back at the properties (this method can
        /// be used for on-the-fly logging configuration).
        /// </summary>
        public void ResetAllLogs()
        {
            lock (this)
            {
                for (IEnumerator e = Elements(); e.MoveNext();)
                {
                    Log log = (Log) e.Current;
                    log.RemoveAllLoggingMethods();
                }

                for (IEnumerator e = Elements(); e.MoveNext();)
                {
                    Log log = (Log) e.Current;
                    log.ResetProperties(this);
                }
            }
        }

        /// <summary>
        /// Shuts down all logs.  After shutting down a log, it will no longer write any entries and all entries
        /// will be lost.  This method should only be used before exiting the system.
        /// </summary>
        public void Shutdown()
        {
            lock (this)
            {
                for (IEnumerator e = Elements(); e.MoveNext();)
                {
                    Log log = (Log) e.Current;
                    log.Shutdown();
                }
            }
        }

        /// <summary>
        /// Shuts down all logs of the existing LogManager and reinitializes its logs and default properties.
        /// </summary>
        public static void Reset()
        {
            if (_singleton != null)
            {
                lock (_singleton)
                {
                    _singleton.Shutdown();
                    // Rebuilding m_Logs drops the shut-down logs, but the base properties are not
                    // cleared, so any extra keys survive and only the six defaults are rewritten.
                    _singleton.InitializeManager();
                }
            }
        }

        /// <summary>
        /// Gets the value associated with the given base property.
        /// </summary>
        /// <remarks>The default base properties are as follows:  
        /// applicationName: app
        /// applicationVersion:  ""
        /// instanceName: ""
        /// instanceVersion "" 
        /// loggingLevel 4
        /// loggingMechanism "Diagnostics.Logging.Applet.SharedFileLoggingMethod"
        /// </remarks>
        /// <param name="name">The name of the base property.</param>
        /// <returns>The value of the given base property.</returns>
        public virtual String GetBaseProperty(String name)
        {
            return _baseProperties[name];
        }

        /// <summary>
        /// Gets the value associated with the given logger property.
        /// </summary>
        /// <remarks>The log-specific property (the log name followed by "." and the property name) is used
        /// if present; otherwise the generic property with the given name is returned.</remarks>
        /// <param name="log">The logger whose property is being returned.</param>
        /// <param name="name">The name of the log property.</param>
        /// <returns>The value of the given properties.</returns>
        public virtual String GetBaseProperty(Log log, String name)
        {
            // Keys are composed as "logName.propertyName", for example "MonitorLog.loggingLevel".
            // The log-specific key takes precedence over the generic key.
            return GetBaseProperty(log, name, true);
        }

        /// <summary>
        /// Gets the value associated with the given logger property.
        /// </summary>
        /// <remarks>The log-specific property (the log name followed by "." and the property name) always takes
        /// precedence over the generic property with the same name.</remarks>
        /// <param name="log">The logger whose property is being returned.</param>
        /// <param name="name">The name of the log property.</param>
        /// <param name="allowNonSpecific">If true and no property exists for the given logger, the
        /// generic property value is returned.  If false, the method will simply return null instead.</param>
        /// <returns>The value of the given properties.</returns>
        public virtual String GetBaseProperty(Log log, String name, bool allowNonSpecific)
        {
            // Get the component-specific name
            String propertyValue = _baseProperties[log.Name + "." + name];

            if (propertyValue == null)
            {
                // Value doesn't exist for instance-specific version.  See if an override exists for the generic one.
                if (!allowNonSpecific)
                    return null;
                else
                    propertyValue = (String)_baseProperties[name];    // Try the more generic name
            }

            return propertyValue;
        }

        /// <summary>
        /// Sets the named property for the logging base (reset all loggers).
        /// </summary>
        /// <param name="name"></param>
        /// <param name="properyValue"></param>
        public virtual void SetBaseProperty(String name, String properyValue)
        {
            // Every log then re-reads its level through LogManager.Instance. A non-numeric
            // loggingLevel makes NotifyPropertyChanged throw partway through this loop.
            _baseProperties[name] = properyValue;	// since loggingLevel is toggled from Logger, no need to check for changes
            // Reset the properties of all the loggers       
            for (int i = 0; i < m_Logs.Count; i++)
                ((Log) m_Logs[i]).NotifyPropertyChanged();
        }

        /// <summary>
        /// Sets the named property for the specified logger.
        /// </summary>
        /// <param name="log"></param>
        /// <param name="name"></param>
        /// <param name="propertyValue"></param>
        public virtual void SetBaseProperty(Log log, String name, String propertyValue)
        {	
            // Set the property value and then call resetProperties
            _baseProperties[log.Name + "." + name] = propertyValue;	
            // Only this one log is refreshed. Other logs pick up the change on their next
            // notification.
            log.NotifyPropertyChanged();	// reset the property changed
        }

        /// <summary>
        /// Sets the named property for the log with the given name and notifies that log of the change.
        /// </summary>
        /// <param name="logName"></param>
        /// <param name="name"></param>
        /// <param name="propertyValue"></param>
        public virtual void SetBaseProperty(String logName, String name, String propertyValue)
        {	
            // Set the property value and then call resetProperties
            _baseProperties[logName + "." + name] = propertyValue;	// since loggingLevel is toggled from Logger, no need to check for changes
            // The key is stored even when no log has that name, so a log created later under that
            // name picks it up.
            for (int i = 0; i < m_Logs.Count; i++)
                if (((Log) m_Logs[i]).Name.Equals(logName))
                    ((Log) m_Logs[i]).NotifyPropertyChanged();
        }

        /// <summary>
        /// Returns an enumerator that contains all the keys of the properties which this Manager knows about.
        /// </summary>
        /// <returns>An enumerator of all the property keys this knows about.</returns>
        public virtual System.Collections.IEnumerator BasePropertyNames()
        {
            return _baseProperties.Keys.GetEnumerator();
        }

        /// <summary>
        /// Returns true if the Manager knows about a property named name.
        /// </summary>
        /// <param name="name">The name of the property being queried.</param>
        /// <returns>true if the Manager has that property.</returns>
        public virtual bool HasBaseProperty(String name)
        {
            return _baseProperties[name] != null;
        }
	}
}
