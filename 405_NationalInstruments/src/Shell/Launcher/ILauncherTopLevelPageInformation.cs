using System;
using NationalInstruments.Core;

namespace NationalInstruments.Shell.Launcher
{
    /// <summary>
    /// Represents all the shared settable and non-settable data that is used on the front of a
    /// Getting Started Welcome Page.
    /// </summary>
    public interface ILauncherTopLevelPageInformation
    {
        /// <summary>
        /// Gets or sets the description of the getting started feature.
        /// </summary>
        string Description
        { get; set; }

        /// <summary>
        /// Gets or sets the verbose title of the getting started feature.
        /// </summary>
        string LongTitle
        { get; set; }

        /// <summary>
        /// Gets the welcome page icon URI.
        /// </summary>
        Uri WelcomePageIconUri
        { get; }

        /// <summary>
        /// Gets the background color of the page in which this state is residing on.
        /// </summary>
        PlatformBrush PageColor
        { get; }

        /// <summary>
        /// Gets the short title of the state.
        /// </summary>
        string NavigationText
        { get; }
    }
}
