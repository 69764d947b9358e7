namespace WELVIZO
{
    /// <summary>
    /// Order matters because levels are compared by their integer values. OFF is 0 and ALL is the
    /// highest, so a larger configured level lets more messages through.
    /// </summary>
    public enum VerboseLevel
    {
        /// <summary>
        /// Used to gt the GAME to ignore messages from the LOG
        /// </summary>
        OFF,
        /// <summary>
        /// Recoverable errors.
        /// </summary>
        FATAL,
        /// <summary>
        /// Non recoverable errors, or operations that can go wrong.
        /// </summary>
        WARN,
        /// <summary>
        /// Significant events in the life of an application.
        /// </summary>
        INFO,
        /// <summary>
        /// Debugging events for development use only.
        /// </summary>
        DEBUG,
        /// <summary>
        /// Huge amounts of debugging events.
        /// </summary>
        TRACE,
        /// <summary>
        /// Used for getting every message to the LOG.
        /// </summary>
        ALL
    }
}
