namespace clm_win32 {
    using System;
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
        /// Writes one entry. A log that cannot be written to (no right to create the source, no log)
        /// is reported on the trace output and the message is dropped, so the caller never fails.
        /// </summary>
        public static void Write(string message, EventLogEntryType type) {
            try {
                EventLog.WriteEntry(SourceName, message, type);
            }
            catch (Exception ex) {
                Trace.WriteLine("EventLogger: " + ex.Message);
            }
        }
    }
}
