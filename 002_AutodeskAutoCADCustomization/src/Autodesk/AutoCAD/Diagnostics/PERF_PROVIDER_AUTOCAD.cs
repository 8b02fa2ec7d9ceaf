/*
 * Gives fixed integer event ids named static methods over PerfLog. Each EventWrite method passes
 * its id, plus any string arguments in order, to PerfLog.WriteEvent and returns PerfLog's bool
 * result unchanged. One method instead asks PerfLog.IsEventEnabled about the first id. Every Start
 * method has a matching End method that callers place around the work being timed, but nothing
 * here checks that pairing. No state is held beyond the constants.
 */
using Autodesk.AutoCAD.Internal;

#pragma warning disable 1591

namespace Autodesk.AutoCAD.Diagnostics
{
    public static class PERF_PROVIDER_AUTOCAD
    {
        /// <summary>
        /// The ids are private, so callers reach them only through these methods. Changing a value
        /// changes which event PerfLog records.
        /// </summary>
        private const int StartCustomizationSectionConstructorGuts = 25;
        private const int EndCustomizationSectionConstructorGuts = 26;
        private const int StartLoadQuickAccessToolbarEvent = 27;
        private const int EndLoadQuickAccessToolbarEvent = 28;
        private const int StartLoadInfoCenterEvent = 29;
        private const int EndLoadInfoCenterEvent = 30;
        private const int StartRibbonTabSwitchEvent = 31;
        private const int EndRibbonTabSwitchEvent = 32;
        private const int StartGetPortsUsedEvent = 233;
        private const int EndGetPortsUsedEvent = 234;
        private const int StartServerProcessIsRunningEvent = 235;
        private const int EndServerProcessIsRunningEvent = 236;
        private const int SendActivityToDASLocalServerEvent = 237;

        /// <summary>
        /// Only this event has an enabled check. Callers can test it first to avoid building the
        /// data1 and data2 strings when the event is off.
        /// </summary>
        public static bool IsEventEnabledStartCustomizationSectionConstructorGuts()
        {
            return PerfLog.IsEventEnabled(StartCustomizationSectionConstructorGuts);
        }

        /// <summary>
        /// The Start and End calls each take two strings, forwarded in the same order as data1 and
        /// data2.
        /// </summary>
        public static bool EventWriteStartCustomizationSectionConstructorGuts(string data1,
            string data2)
        {
            return PerfLog.WriteEvent(StartCustomizationSectionConstructorGuts, data1, data2);
        }

        public static bool EventWriteEndCustomizationSectionConstructorGuts(string data1,
            string data2)
        {
            return PerfLog.WriteEvent(EndCustomizationSectionConstructorGuts, data1, data2);
        }

        public static bool EventWriteStartLoadQuickAccessToolbarEvent()
        {
            return PerfLog.WriteEvent(StartLoadQuickAccessToolbarEvent);
        }

        public static bool EventWriteEndLoadQuickAccessToolbarEvent()
        {
            return PerfLog.WriteEvent(EndLoadQuickAccessToolbarEvent);
        }

        public static bool EventWriteStartLoadInfoCenterEvent()
        {
            return PerfLog.WriteEvent(StartLoadInfoCenterEvent);
        }

        public static bool EventWriteEndLoadInfoCenterEvent()
        {
            return PerfLog.WriteEvent(EndLoadInfoCenterEvent);
        }

        /// <summary>
        /// Both ribbon tab switch events carry one string payload each.
        /// </summary>
        public static bool EventWriteStartRibbonTabSwitchEvent(string data)
        {
            return PerfLog.WriteEvent(StartRibbonTabSwitchEvent, data);
        }

        public static bool EventWriteEndRibbonTabSwitchEvent(string data)
        {
            return PerfLog.WriteEvent(EndRibbonTabSwitchEvent, data);
        }

        public static bool EventWriteStartGetPortsUsedEvent()
        {
            return PerfLog.WriteEvent(StartGetPortsUsedEvent);
        }

        public static bool EventWriteEndGetPortsUsedEvent()
        {
            return PerfLog.WriteEvent(EndGetPortsUsedEvent);
        }

        public static bool EventWriteStartServerProcessIsRunningEvent()
        {
            return PerfLog.WriteEvent(StartServerProcessIsRunningEvent);
        }

        public static bool EventWriteEndServerProcessIsRunningEvent()
        {
            return PerfLog.WriteEvent(EndServerProcessIsRunningEvent);
        }

        /// <summary>
        /// This event has no End partner, so it records a single point rather than a span.
        /// </summary>
        public static bool EventWriteSendActivityToDASLocalServerEvent(string data)
        {
            return PerfLog.WriteEvent(SendActivityToDASLocalServerEvent, data);
        }
    }
}
