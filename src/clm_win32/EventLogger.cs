namespace clm_win32 {
    using System.Diagnostics;
    
    
    /// <summary>
    /// Writes messages to the system event log under one source name. Under Mono the log is chosen
    /// by MONO_EVENTLOG_TYPE (for example "local:/some/folder"); with none set, Mono drops the entry.
    /// </summary>
    public static class EventLogger {
        
        /// <summary>
        /// Source name that the entries carry.
        /// </summary>
        public const string SourceName = "clm_win32";
        
        /// <summary>
        /// Writes one entry.
        /// </summary>
        public static void Write(string message, EventLogEntryType type) {
            EventLog.WriteEntry(SourceName, message, type);
        }
    }
}
