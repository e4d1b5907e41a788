/*
 * Keeps one process-wide ISimpleLog that Initialize creates and fills with a launch header: OS
 * type and version, the runtime version, and the build version and drop. DebugLog throws until
 * Initialize has run, so Initialize must come before any logging, including SimpleLog.ReportError,
 * which calls back into GetStringForException. GetStringForException turns any object into a
 * report text. It walks the exception's frames with their IL offsets and recurses into inner
 * exceptions, composition errors and loader exceptions, numbering each nesting level.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using Environment = System.Environment;

namespace NationalInstruments.X3.Shared
{
    /// <summary>
    /// Defines a set of error types used to differentiate
    /// </summary>
    public enum ErrorType
    {
        /// <summary>
        /// An unspecified error.
        /// 
        /// This is the internal reasons for a bad run.
        /// </summary>
        GenericError = 0,

        /// <summary>
        /// There is a bad image.
        /// </summary>
        BadImageError = 1,

        /// <summary>
        /// There is a bad video
        /// </summary>
        BadVideoError = 2,

        /// <summary>
        /// There is a bad sound
        /// </summary>
        BadSoundError = 3,

        /// <summary>
        /// There is no video.
        /// </summary>
        NoVideoError = 4,

        /// <summary>
        /// There is no Sound
        /// </summary>
        NoSoundError = 5
    }

    /// <summary>
    /// Wrapper class that instantiates an X3Log so a log can be used.
    /// </summary>
    public static class X3Log
    {
        /// <summary>
        /// Null until Initialize runs; each call to Initialize replaces it with a new SimpleLog.
        /// </summary>
        private static ISimpleLog _debugLog;

        /// <summary>
        /// Gets the product debug log.
        /// </summary>
        public static ISimpleLog DebugLog
        {
            get
            {
                // Throwing here turns use before Initialize into a clear error instead of a
                // NullReferenceException at the caller.
                if (_debugLog == null)
                {
                    throw new InvalidOperationException("Trying to use logging system before it is initialized.");
                }

                return _debugLog;
            }
        }

        /// <summary>
        /// Initializes the logging system.
        /// </summary>
        public static void Initialize()
        {
            // Must be assigned before the DebugLog calls below, or the getter throws.
            _debugLog = new SimpleLog();

// ReSharper disable CanBeReplacedWithTryCastAndCheckForNull
            DebugLog.WriteLine("MINDSTORMS EV3 launched at " + CrashPaths.CurrentTimeString);

            DebugLog.WriteLine("OS Type: " + (Helpers.IsMac ? "Mac" : "Windows"));
            string unmodifiedOSVer = Environment.OSVersion.ToString();
            // On Mac desktop the reported OS version is written with a prefix marking it as
            // unreliable, rather than being dropped.
            if (Helpers.IsMac && Helpers.IsDesktop)
            {
                unmodifiedOSVer = "Mono reports the following but it is inaccurate: " + unmodifiedOSVer;
            }

            DebugLog.WriteLine("OS Version: " + unmodifiedOSVer);
            DebugLog.WriteLine(@"Silverlight version: " + Environment.Version);

            // We can't use resources on all systems for shell or silverlight components.
            const string UnknownString = "Unknown build information";
            // On Mac desktop the method returns here, so only the OS and runtime lines are written
            // and no version or drop lines follow.
            if (Helpers.IsMac && Helpers.IsDesktop)
            {
                DebugLog.WriteLine("MINDSTORMS EV3 assembly file version and drop cannot be determined on Mac Desktop - " +
                        "see Silverlight log for this info.");
                return;
            }

            String assemblyFileVersion = Helpers.GetBuildFileVersion();
            String dateRevision = Helpers.GetBuildFileVersionDateRevisionInformation();

            string drop = UnknownString;
            // A null date-revision string leaves drop as UnknownString.
            if (dateRevision != null)
            {
                try
                {
                    // The first dot-separated segment is the date and the second must parse as an
                    // integer. Fewer than two segments makes First throw, and a non-numeric
                    // segment makes Parse throw; both end in the catch and its fixed message.
                    string[] revisionSplit = dateRevision.Split('.');
                    string date = revisionSplit.First();
                    string full = revisionSplit.Skip(1).First();
                    int open = Int32.Parse(full);

                    // Example: "1234.10005" gives date "1234" and open 10005, which lies in the
                    // deadline range, so 10000 is subtracted and drop is
                    // "R1-X3-Deadline[GC]_1234.5". Exactly 65534 keeps the number but changes the
                    // label. Other values keep the Dev label and the number unchanged.
                    string gcString = "R1-X3-Dev[GC]";
                    // Deadline divide
                    if (open >= 10000 && open < 65534)
                    {
                        open -= 10000;
                        gcString = "R1-X3-Deadline[GC]";
                    }
                    else if (open == 65534)
                    {
                        gcString = "LocalDeveloperBuild";
                    }

                    drop = gcString + "_" + date + "." + open;
                }
                catch (Exception)
                {
                    drop = "Exception parsing assemblyFileVersion";
                }
            }

            // A null file version is written as "Unknown version" rather than an empty string.
            DebugLog.WriteLine("MINDSTORMS EV3 assembly file version: " + (assemblyFileVersion ?? "Unknown version"));
            DebugLog.WriteLine("MINDSTORMS EV3 build drop: " + drop);
// ReSharper restore CanBeReplacedWithTryCastAndCheckForNull
        }

        /// <summary>
        /// Gets the string to write out to the persistent log for a given exception.
        /// </summary>
        /// <param name="exceptionObject">The excepiton.</param>
        /// <returns>An enhanced string for the exception.</returns>
        public static string GetStringForException(object exceptionObject)
        {
            // Starts the recursion at nesting level 0.
            return GetStringForException(exceptionObject, 0);
        }

        /// <summary>
        /// exceptionLevel is the depth of exceptionObject; each nested report is generated with
        /// level + 1, while the label printed before it carries the parent's level.
        /// </summary>
        private static string GetStringForException(object exceptionObject, int exceptionLevel)
        {
            var sb = new StringBuilder();
            // A null object yields placeholder text, so null inner or composition exceptions still
            // produce output; a non-Exception object contributes only its ToString.
            sb.Append(exceptionObject != null ? exceptionObject.ToString() : @"exceptionObject is null");

            var exception = exceptionObject as Exception;
            if (exception != null)
            {
                sb.AppendLine();
                sb.AppendLine("Stack trace with ILOffsets:");
                // Any exception while walking the frames is swallowed and a marker is appended,
                // keeping the text already built.
                try
                {
                    StackTrace st = new StackTrace(exception);
                    foreach (StackFrame sf in st.GetFrames())
                    {
                        sb.Append("   at ");
                        sb.Append(sf.GetMethod().Module.Name);
                        sb.Append(@".");
                        // ReflectedType can be null, so a placeholder name is written instead of
                        // dereferencing it.
                        Type reflectedType = sf.GetMethod().ReflectedType;
                        sb.Append(reflectedType != null ? reflectedType.Name : "MISSING_ReflectedType_is_null");
                        sb.Append(@".");
                        sb.Append(sf.GetMethod().Name);
                        sb.Append(@"  (IL offset: 0x");
                        // The offset is written as lowercase hex with no padding, for example
                        // 0x1a.
                        sb.Append(sf.GetILOffset().ToString("x"));
                        sb.Append(@")");
                        sb.AppendLine();
                    }
                }
                catch (Exception)
                {
                    // ignore these exceptions in favour of getting 
                    // at least partial output from the exception string method.
                    sb.Append(Environment.NewLine + "  EXCEPTION generating Stack trace with ILOffsets:");
                }
            }

            // An inner exception that is the same object as its outer one is skipped, which stops
            // the most direct self-reference from recursing forever.
            if (exception != null && exception.InnerException != null && exception.InnerException != exception)
            {
                sb.AppendLine();
                sb.Append(@"InnerException (level ");
                sb.Append(exceptionLevel);
                sb.Append(@") details: ");
                sb.AppendLine();
                sb.Append(GetStringForException(exception.InnerException, exceptionLevel + 1));
            }

            // Each composition error contributes its description and then a recursive report of
            // its Exception, which may be null and then gets the placeholder text.
            var compExp = exceptionObject as CompositionException;
            if (compExp != null && compExp.Errors != null && compExp.Errors.Count != 0)
            {
                foreach (CompositionError compError in compExp.Errors)
                {
                    sb.AppendLine();
                    sb.Append(@"CompositionException Error (level ");
                    sb.Append(exceptionLevel);
                    sb.Append(@") details: ");
                    sb.Append(compError.Description);
                    sb.AppendLine();
                    sb.Append(GetStringForException(compError.Exception, exceptionLevel + 1));
                }
            }

            // Each loader exception is reported recursively; a null entry gets the placeholder
            // text from the null check above.
            var reflExp = exceptionObject as ReflectionTypeLoadException;
            if (reflExp != null
                && reflExp.LoaderExceptions != null
                && reflExp.LoaderExceptions.Length != 0)
            {
                foreach (Exception loaderException in reflExp.LoaderExceptions)
                {
                    sb.AppendLine();
                    sb.Append(@"LoaderException Error (level ");
                    sb.Append(exceptionLevel);
                    sb.Append(@") details: ");
                    sb.AppendLine();
                    sb.Append(GetStringForException(loaderException, exceptionLevel + 1));
                }
            }

            // The sections appear in a fixed order: text, frames, inner exception, composition
            // errors, loader exceptions.
            return sb.ToString();
        }
    }
}
