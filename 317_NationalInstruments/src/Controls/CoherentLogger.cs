using System;
using System.Globalization;
using System.IO;
using Coherent.UI;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Controls
{
   /// <summary>
   /// Provides logging for coherent issues.
   /// </summary>
   public class CoherentLogger : ILogHandler
   {
      /// <summary>
      /// Constructs a new logger. By default, it logs to a file in the working directory.
      /// </summary>
      public CoherentLogger()
      {
         // The log file is only touched when file logging is on, so turning it on later starts
         // appending without this header.
         if (WellaVanLoggerDiagnostics.WellaVanLogToFile)
         {
            // Opening without the append flag truncates the file, so each new logger starts a
            // fresh log; the Coherent folder must already exist or this throws.
            using (var stream = new StreamWriter(_logFile))
            {
               stream.WriteLine(LocalizationHelpers.NotLocalized("Initializing Logger"));
            }
         }
      }

      /// <summary>
      /// Handles the logging of any Assert messages that come in
      /// </summary>
      /// <param name="message"></param>
      public override void Assert(string message)
      {
         var logMessage = LocalizationHelpers.NotLocalized("Assert: ") + message;
         // The setting is read again on every message, so toggling it takes effect without
         // recreating the logger.
         if (WellaVanLoggerDiagnostics.WellaVanLogToFile)
         {
            // A new writer is opened and closed per message with append set, so nothing is
            // buffered between calls and earlier lines are kept.
            using (var stream = new StreamWriter(_logFile, true))
            {
               stream.WriteLine(logMessage);
            }
         }
      }

      /// <summary>
      /// Handles writing all general log messages
      /// </summary>
      /// <param name="severity"></param>
      /// <param name="message"></param>
      /// <param name="length"></param>
      public override void WriteLog(Severity severity, string message, uint length)
      {
         // Severity is formatted with the invariant culture so the log text reads the same on
         // every machine locale.
         var logMessage = LocalizationHelpers.NotLocalized("Log: (") + severity.ToString(CultureInfo.InvariantCulture) + ")| " + message;
         if ( WellaVanLoggerDiagnostics.WellaVanLogToFile)
         {
            using (var stream = new StreamWriter(_logFile, true))
            {
               stream.WriteLine(logMessage);
            }
         }
      }

      /// <summary>
      /// Resolved once per process from the application base directory, not the working directory.
      /// </summary>
      private static readonly string _logFile = LongPath.Combine( AppDomain.CurrentDomain.BaseDirectory ,"Coherent", "coherent.log" );
   }

   /// <summary>
   /// Contains options for diagnotics
   /// </summary>
   public static class WellaVanLoggerDiagnostics
   {

      /// <summary>
      /// When enabled, the NationalInstruments.NorteTix assembly will log additional information into a file to help resolve technical support issues.
      /// Set to print a share this file when resolving technical support issues. The default value is false.
      /// </summary>
      public static bool WellaVanLogToFile
      {
         get { return PreferencesHelper.GetPreference(typeof(CoherentLogger), DiagnosticLoggingPreferenceName, false); }
         set
         {
            // Writes only on a real change, so setting the current value leaves the stored
            // preference untouched.
            if (PreferencesHelper.GetPreference(typeof(CoherentLogger), DiagnosticLoggingPreferenceName, false) != value)
            {
               PreferencesHelper.SetPreference(typeof(CoherentLogger), DiagnosticLoggingPreferenceName, value);
            }
         }
      }



      /// <summary>
      /// Defines the preference name for the WellaVanLogToFile property when used in a config file and to determine if you also want your own WellaVan UI object to log to a file.
      /// </summary>
      public static readonly string DiagnosticLoggingPreferenceName = LocalizationHelpers.NotLocalized( "WellaVanLoggingMode" );

   }
}
