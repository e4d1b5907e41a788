using System;
using System.Collections.Generic;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// A guided help javascript command handed on to its subscribers: the function name followed by
    /// its parameters. Written new from its callers.
    /// </summary>
    public class GuidedHelpJavascriptEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GuidedHelpJavascriptEventArgs"/> class.
        /// </summary>
        /// <param name="parameters">The function name followed by its parameters.</param>
        public GuidedHelpJavascriptEventArgs(IList<string> parameters)
        {
            Parameters = parameters;
        }

        /// <summary>
        /// Gets the function name followed by its parameters.
        /// </summary>
        public IList<string> Parameters { get; private set; }
    }
}
