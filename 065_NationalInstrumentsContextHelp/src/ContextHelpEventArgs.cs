using System;
using NationalInstruments.ContextHelp.HelpContent;

namespace NationalInstruments.ContextHelp
{
    /// <summary>
    /// The event arguments for a ContextHelpFramework Latest Help Content Changed event.
    /// </summary>
    public class ContextHelpEventArgs : EventArgs
    {
        private IHelpContent _help;

        /// <summary>
        /// Constructor
        /// </summary>
        internal ContextHelpEventArgs(IHelpContent help)
        {
            // Stored as given. This can be null when a fetch produced no content.
            _help = help;
        }

        /// <summary>
        /// Gets the Context help content.
        /// </summary>
        public IHelpContent HelpContent
        {
            get { return _help; }
        }
    }
}
