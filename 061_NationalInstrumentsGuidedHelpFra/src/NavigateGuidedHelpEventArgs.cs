using System;
using System.Collections.Generic;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// A slide navigation asked for by guided help javascript: the action and its arguments (the
    /// slide name for a named slide). Written new from its callers.
    /// </summary>
    public class NavigateGuidedHelpEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the navigation action.
        /// </summary>
        public NavigateGuidedHelpActions Action { get; set; }

        /// <summary>
        /// Gets or sets the arguments of the action.
        /// </summary>
        public List<string> Args { get; set; }
    }
}
