namespace WELVIZO
{
    /// <summary>
    /// Fixed set of message categories, each with a display prefix and a rich-text colour. The
    /// private constructor means only the static instances below exist.
    /// </summary>
    public class LogMessageType
    {
        public static readonly LogMessageType EDITOR = new LogMessageType("Editor log", "white"); //For log messages in the Unity Editor that are editor specific
        public static readonly LogMessageType NETWORKING = new LogMessageType("Networking log", "blue"); //For log messages that are displaying networking information
        public static readonly LogMessageType TEST = new LogMessageType("Test log", "green"); //For log messages that are for printing testing information
        public static readonly LogMessageType GENERAL = new LogMessageType("General log", "black"); //For a log message that is displaying basic information - general use
        public static readonly LogMessageType SERIOUS = new LogMessageType("Serious log", "red");//For log messages that should be addressed urgently
        public static readonly LogMessageType WARNING = new LogMessageType("Warning Log", "yellow"); //For log messages that are alerting that something if wrong but is not necessarily a problem
        public static readonly LogMessageType IO = new LogMessageType("IO Log", "orange"); //For log messages that are just printing information about some sort of IO (Serial reads/writes, File merge, etc)
        
        private readonly string prefix;
        private readonly string colour;

        private LogMessageType(string prefix, string colour)
        {
            this.prefix = prefix;
            this.colour = colour;
        }

        public string GetPrefix()
        {
            return prefix;
        }

        /// <summary>
        /// With colour, the result opens a &lt;color&gt; tag that it does not close, so the caller
        /// must append "&lt;/color&gt;".
        /// </summary>
        public string ErrorPrefix(bool withColour = true)
        {
            if (withColour)
                return "<color=" + colour + ">" + prefix + ": ";
            return prefix + ": ";
        }
    }
}
