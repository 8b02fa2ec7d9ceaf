// Stand-in for the host's Autodesk.AutoCAD.Internal.PerfLog, its performance trace log. No trace
// session runs here: no event is enabled, and a write is accepted without being recorded.

namespace Autodesk.AutoCAD.Internal
{
    public static class PerfLog
    {
        /// <summary>
        /// Whether a trace session listens for the event; never here.
        /// </summary>
        public static bool IsEventEnabled(int eventId)
        {
            return false;
        }

        /// <summary>
        /// Writes an event with its string payload; accepted, as a host with tracing off does.
        /// </summary>
        public static bool WriteEvent(int eventId, params string[] data)
        {
            return true;
        }
    }
}
