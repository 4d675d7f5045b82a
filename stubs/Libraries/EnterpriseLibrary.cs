// Stand-in for Microsoft Enterprise Library (not available): ExceptionHandling and Logging, with
// only the members this project calls.
//   Logger.Write(message, category, priority, eventId, severity, title) hands the entry on to
//   System.Diagnostics.Trace's listeners (configured in app.config's system.diagnostics section)
//   as one TraceEvent: source = category, event type = severity, id = eventId,
//   text = "yyyy-MM-dd HH:mm:ss | title | message".
//   ExceptionPolicy.HandleException(ex, policyName) logs the exception (category "Exceptions",
//   severity Error) and returns the rethrow advice of the policy, read from app.config:
//     <appSettings><add key="ExceptionPolicy.{policyName}" value="NotifyRethrow" /></appSettings>
//   "NotifyRethrow" or "ThrowNewException" => true, "None" => false, missing/unknown => true.
using System;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public static class Logger
    {
        private static readonly object Sync = new object();

        public static void Write(object message, string category, int priority, int eventId,
            TraceEventType severity, string title)
        {
            string text = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss} | {1} | {2}",
                DateTime.Now, title, message);
            var cache = new TraceEventCache();
            lock (Sync)
            {
                foreach (TraceListener listener in Trace.Listeners)
                {
                    listener.TraceEvent(cache, category ?? "General", severity, eventId, text);
                    if (Trace.AutoFlush) listener.Flush();
                }
            }
        }

        public static void Write(object message, string category)
        {
            Write(message, category, -1, 0, TraceEventType.Information, string.Empty);
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling
{
    using Microsoft.Practices.EnterpriseLibrary.Logging;

    public static class ExceptionPolicy
    {
        /// <summary>Logs the exception and returns true when the named policy advises a rethrow.</summary>
        public static bool HandleException(Exception exceptionToHandle, string policyName)
        {
            if (exceptionToHandle == null) throw new ArgumentNullException(nameof(exceptionToHandle));
            Logger.Write(exceptionToHandle.ToString(), "Exceptions", 0, 100, TraceEventType.Error,
                "Policy " + policyName);

            string action;
            try
            {
                action = ConfigurationManager.AppSettings["ExceptionPolicy." + policyName];
            }
            catch (ConfigurationErrorsException)
            {
                return true;
            }
            return !string.Equals((action ?? string.Empty).Trim(), "None", StringComparison.OrdinalIgnoreCase);
        }
    }
}
