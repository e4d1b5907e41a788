using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
namespace NationalInstruments.NetworkCommunication.LogosXT.Tracing.Internal 
{
    /// <summary>
    /// Implements a tag that tags a section of code for logging, and describes its column in the log output (using its Name Tag).
    /// Tags can be disabled.  
    /// Disabled tags do not incur overhead, they are answer before the construction of the log line takes place.
    /// </summary>
    internal class TraceTag
    {
        private String _name;
        private int _number;
        /// <summary>
        /// Fixed at construction and never changed afterwards, so enabling or disabling a tag means
        /// editing the config file and creating a new logger.
        /// </summary>
        private Boolean _enabled;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Tag name</param>
        /// <param name="number">Tag number</param>
        /// <param name="enabled">Tag enabled true or false</param>
        internal TraceTag(String name, int number, Boolean enabled)
        {
            _name = name;
            _number = number;
            // This value comes from the third config field, so "yes" there is what switches
            // tracing on for the tag.
            _enabled = enabled;
        }

        /// <summary>
        /// Dumps the values of this tag to the console, for trace debugging
        /// </summary>
        internal void Dump()
        {
            // Writes to the console directly rather than through the trace engine, so it still
            // works when the engine is the thing being debugged.
            Console.WriteLine(ToString());
        }

        /// <summary>
        /// get the name
        /// </summary>
        internal String Name
        {
            get{ return _name; }
        }

        /// <summary>
        /// get the number
        /// </summary>
        internal int Number
        {
            get { return _number; }
        }

        /// <summary>
        /// get the enabled setting
        /// </summary>
        internal Boolean Enabled
        {
            get { return _enabled; }
        }

        /// <summary>
        /// Helpful tag table dump
        /// </summary>
        /// <returns>String</returns>
        public override String ToString()
        {
            // Uses the current culture because this text is only for console display, unlike the
            // log lines, which use the invariant culture.
            return String.Format(CultureInfo.CurrentCulture, // Don't change the culture so the display is according to the OS language settings 
                                 "({0}) {1} : {2}", 
                                  _number,
                                  _enabled ? "yes" : "no",
                                  _name);
        }
    }
}
