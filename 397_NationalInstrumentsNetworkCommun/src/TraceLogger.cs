using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using NationalInstruments.NetworkCommunication.LogosXT.DSC;
using NationalInstruments.NetworkCommunication.LogosXT.Tracing.Internal;

namespace NationalInstruments.NetworkCommunication.LogosXT.Tracing 
{
    /// <summary>
    /// Logging component that writes compact, human readable log messages centrally
    /// Provides same facility as many other loggers, but communication between DSC and LogosXT are centralized in the ITraceEngine interface.
    /// Additionally, the interface is "direct" and "physical" so it writes the data into the final output block without
    /// message passing, action deferral, or unbounded memory growth.
    /// </summary>
    public sealed class TraceLogger : IDisposable
    {
        private const int MaxTraceTags = 256;
        private const string UnknownTagString = "<unknown tag>";

        /// <summary>
        /// Indexed directly by tag number, so a lookup is a bounds check plus one array read; slots
        /// with no line in the config file stay null and read as disabled.
        /// </summary>
        private TraceTag[] _tagArray = new TraceTag[MaxTraceTags];
        private string _moduleName;
        private ITraceEngine _traceEngine;
        private bool _logTagNames;
        private bool _readyForService;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="moduleName">"name" part of the tagfile (moduleName.cfg)</param>
        public TraceLogger(string moduleName)
        {
            _moduleName = moduleName;
            // The LogTagName setting is supposed to be attempted per tag.
            // But, we will simply assume that if one enabled tag has the LogTagName property set, then they all should.
            _logTagNames = true;
            _readyForService = false;
            // Must be set before Initialize, which reads LogFilePath from the engine to locate the
            // tag file.
            _traceEngine = Library.ITraceEngineInstance;
            Initialize();
        }

        #region IDisposable members
        /// <summary>
        /// Public dispose method.
        /// </summary>
        public void Dispose()
        {
            if (_readyForService)
            {
                // Only disposes an engine this logger got to the ready state; a second Dispose
                // call finds the flag cleared and does nothing.
                _traceEngine.Dispose();
                _traceEngine = null;     // to indicate that no further logging is required
                _readyForService = false;
            }
        }
        #endregion //IDispose

        /// <summary>
        /// Is a specific tag currently enabled for log output?
        /// This is useful in code that needs to run a more extensive/expensive commentary loop.
        /// </summary>
        /// <param name="traceTagNumber">Trace Tag Number</param>
        /// <returns>true or false</returns>
        public bool XTraceTagIsEnabled(int traceTagNumber)
        {
            if (_readyForService)
            {       // don't bother this TraceTag TAG if logging is not even active
                // Numbers outside 0..255 and numbers with no line in the config file both come
                // back null here and report disabled.
                TraceTag tag = FindTraceTag(traceTagNumber);
                if (tag != null)
                    return tag.Enabled;
            }

            return false;     // something is wrong with the log system, don't bother
        }

        /// <summary>
        /// Retreive the tag name, so it can be added to errors that are being shown ot the user
        /// </summary>
        /// <param name="traceTagNumber">Trace Tag Number</param>
        /// <returns>Trace Tag Name</returns>
        public string XGetTraceTagName(int traceTagNumber)
        {
            if (_readyForService)
            {       // don't bother this TraceTag TAG if logging is not even active
                TraceTag tag = FindTraceTag(traceTagNumber);
                if (tag != null)
                    return tag.Name;
            }

            // Also returned after Dispose, because the ready flag is cleared there.
            return UnknownTagString;     // something is wrong with the log system, don't bother
        }

        /// <summary>
        /// Trace output using string format and optional variable arguments
        /// </summary>
        /// <param name="traceTagNumber">Trace Tag Number</param>
        /// <param name="functionName">Name of code that invoked the log output</param>
        /// <param name="format">Format string as desired by string.Format method</param>
        /// <param name="args">Variable list of arguments, used once per format item in the Format string</param>
        public void XTraceLog(
            int traceTagNumber,
            string functionName,
            string format,
            params object[] args)
        {

            if (_readyForService)
            {       // don't bother this TraceTag TAG if logging is not even active
                TraceTag tag = FindTraceTag(traceTagNumber);
                // The enabled check comes before any String.Format call, so a disabled tag costs
                // no formatting or allocation.
                if (tag != null && tag.Enabled)
                {           // don't bother this TRACE TAG if it is disabled
                    // now we need to send the string, in order
                    String uuetString = String.Format(CultureInfo.InvariantCulture, format, args); // Ensure culture independence
                    String headerWithNames = null;
                    // Always true here, since the constructor sets it and nothing changes it; the
                    // per-tag LogTagName flag parsed from the file is not read.
                    if (_logTagNames)
                    {
                        headerWithNames = String.Format(CultureInfo.InvariantCulture, "t={0} | {1} | {2} | {3} | {4}", GetThreadIDString(), _moduleName, tag.Name, functionName, uuetString);        // Ensure culture independence
                    }
                    else
                    {
                        headerWithNames = String.Format(CultureInfo.InvariantCulture, "t={0} | {1} | {2} | {3}", GetThreadIDString(), _moduleName, functionName, uuetString);      // Ensure culture independence
                    }
                    BuildAndSendBlock(headerWithNames);
                }
            }
        }

        /// <summary>
        /// Trace output using string format and optional variable arguments, it's dispatched with severity state ERROR
        /// </summary>
        /// <param name="functionName">Name of code that invoked the log output</param>
        /// <param name="format">Format string as desired by string.Format method</param>
        /// <param name="args">Variable list of arguments, used once per format item in the Format string</param>
        public void XTraceError(
            string functionName,
            string format,
            params object[] args)
        {

            if (_readyForService)
            {   // don't bother this TraceTag TAG if logging is not even active
                String uuetString = String.Format(CultureInfo.InvariantCulture, format, args); // Ensure culture independence
                // Unlike XTraceLog, this needs no tag lookup, so errors are written whenever the
                // logger is ready.
                String headerWithNames = String.Format(CultureInfo.InvariantCulture, "t={0} | ERROR | {1} | {2} | {3}", GetThreadIDString(), _moduleName, functionName, uuetString);  // No special characters, OK to not use current culture
                BuildAndSendBlock(headerWithNames);
            }
        }

        /// <summary>
        /// Dumps current state of tags table to console.
        /// This does not use the logging engine (since the method is intended to debug the logging engine itself)
        /// </summary>
        public void DumpTraceTagTable()
        {
            foreach (TraceTag eachTag in this._tagArray)
            {
                if (eachTag != null)
                {
                    eachTag.Dump();
                }
            }
        }

        /// <summary>
        /// Initialize the logger
        /// </summary>
        private void Initialize()
        {
            // For a module named "Net" the tags come from Net.cfg in the engine's log directory.
            String fullTagFilePath = Path.Combine(_traceEngine.LogFilePath, _moduleName + ".cfg");

            if (File.Exists(fullTagFilePath))
            {
                try
                {
                    using (TextReader tagFileReader = File.OpenText(fullTagFilePath))
                    {
                        // A line that fails to parse still returns true, so one bad line never
                        // stops the lines after it.
                        while (ParseNextLine(tagFileReader))
                        {
                            // the parse might have failed, but we continue to do our best
                        }
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    // Access security error is ignored. If you are DENIED access then you can't have any tags. Move on.
                }
                catch (IOException)
                {
                    // file access error is ignored. If you can't READ the tag file then you can't have any tags. Move on.
                }
            }
            // Set even when the file is missing, unreadable or yields no tags, so error lines from
            // XTraceError still go out with every numbered tag disabled.
            _readyForService = true;
        }

        /// <summary>
        /// Finds a specific Tag in the array, or returns null
        /// </summary>
        /// <param name="traceTagNumber">Trace Tag Number</param>
        /// <returns>TraceTag or null</returns>
        private TraceTag FindTraceTag(int traceTagNumber)
        {
            // Range check 
            if(traceTagNumber >= 0 && traceTagNumber < MaxTraceTags)
            {
                return this._tagArray[traceTagNumber];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Constructs the string representation of the current thread id, in hexadecimal notation
        /// </summary>
        /// <returns>Thread Id String</returns>
        private static string GetThreadIDString()
        {
            // Hex thread id: thread 4660 is shown as "t=1234".
            return Convert.ToString(AppDomain.GetCurrentThreadId(), 16);
        }

        /// <summary>
        /// Take the supplied string, make a block
        /// </summary>
        /// <param name="buffer">The message to output</param>
        private void BuildAndSendBlock(String buffer)
        {
            // A null block means the engine has no free buffer; the message is dropped and only
            // the overflow marker is set.
            LoggingBlock messageBlock = this._traceEngine.GetBuffer();

            if (messageBlock != null)
            {               // null mean overflow, otherwise we have somewhere to write the data into

                // truncate the string if it is too long
                if (buffer.Length > messageBlock.FreeSpace)
                {
                    // Messages longer than the block's free space are cut to fit: with FreeSpace
                    // 100, a 130-character line keeps its first 100 characters.
                    buffer = buffer.Substring(0, messageBlock.FreeSpace);
                }

                messageBlock.StampCurrentTime();

                // If Write fails, the block still goes back to the factory so it is not lost from
                // the pool.
                if (messageBlock.Write(buffer))
                {
                    this._traceEngine.LogBuffer(messageBlock);
                }
                else
                {
                    // cleanup
                    messageBlock.ReturnToFactory();
                }
            }
            else
            {
                _traceEngine.SetBufferOverflowMarker();
            }
        }

        /// <summary>
        /// process the next line in the config file, returns false upon end-of-file
        /// </summary>
        /// <param name="configFile">Reader for configuration file</param>
        /// <returns>true if good read, false upon eof</returns>
        private bool ParseNextLine(TextReader configFile)
        {
            string line = configFile.ReadLine();
            if(line == null)
            {
                return false;       // hit eof here
            }

            TraceTag newTag = ParseOneLine(line);
            if (newTag != null)
            {
                // Range check
                if(newTag.Number >= 0 && newTag.Number < MaxTraceTags)
                {
                    this._tagArray[newTag.Number] = newTag;
                }
            }

            return true;        // process as many lines as possible before eof
        }

        /// <summary>
        /// process a single line in the file, return the trace tag it represents, or null on input error
        /// </summary>
        /// <param name="line">The line from the file</param>
        /// <returns>TraceTag, or null on error</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "implement no-throw contract")]
        private static TraceTag ParseOneLine(string line)
        {
            try
            {
                TraceTag resultTag = null;
                // Three fields give "Name:Number:yes"; two give "Name:Number", which parses as
                // disabled.
                string[] parts = line.Split(new char[] { ':' });
                if (parts.Length >= 2 && parts.Length <= 3
                    && StringComparer.InvariantCultureIgnoreCase.Compare(parts[0].Trim(), "Output_File") != 0) // Handle LVRT legacy setting Output_File=Console
                {
                    // TagName:(TraceTagNumber):(LogTagName?)
                    string tagName = parts[0].Trim();
                    // Ensure culture independence, use Int32.Parse rather than Convert.ToInt32
                    int tagNumber = int.Parse(parts[1], CultureInfo.InvariantCulture);
                    bool logTagName = false;
                    // Only "yes" in any letter case enables the tag; anything else, or a missing
                    // third field, leaves it disabled.
                    if ( parts.Length == 3 && StringComparer.InvariantCultureIgnoreCase.Compare(parts[2].Trim(), "yes") == 0 )
                    {
                        logTagName = true;
                    }
                    // The third field is stored as the tag's Enabled flag, which is what decides
                    // whether XTraceLog writes.
                    resultTag = new TraceTag(tagName, tagNumber, logTagName);
                }
                return resultTag;
            }
            catch (Exception)
            {
                // no exceptions allowed, stream is connected to garbage anyway!
                return null;
            }
        }
    }
}
