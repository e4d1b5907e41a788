using System;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// Handler for the navigate guided help event.
    /// </summary>
    public interface INavigateGuidedHelp
    {
        /// <summary>
        /// Raised when slide navigation is requested.
        /// </summary>
        event EventHandler<NavigateGuidedHelpEventArgs> NavigateGuidedHelp;
    }
}
