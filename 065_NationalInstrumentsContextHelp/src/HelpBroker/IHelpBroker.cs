using System;
using System.Windows;
using NationalInstruments.ContextHelp.HelpDataSource;

namespace NationalInstruments.ContextHelp.HelpBroker
{
    /// <summary>
    /// Interface for handling various events triggered by controls lying in a hierarchy
    /// for ex-mouse over event in case of tool tip etc. 
    /// It also takes care of fetching the help content from various data sources in an
    /// asynchronous manner.
    /// </summary>
    public interface IHelpBroker : IDisposable
    {
        /// <summary>
        /// Help content location, help format and help id
        /// </summary>
        HelpSourceInfo SourceInfo { get; set; }

        /// <summary>
        /// Method to handle hierachical retrieval of the help content
        /// </summary>
        /// <param name="elementReference">Control for which the data is to be fetched and displayed</param>
        /// <param name="position">Current mouse position</param>
        void GetHelpContentAsync(object elementReference, Point position);

        /// <summary>
        /// Check if a new help action is necessary i.e. mouse has substantially
        /// shifted from its old position to the new position so that hierarchical
        /// retrieval process has to be started.
        /// </summary>
        /// <param name="oldMousePosition">Approximate mouse position from where the last
        /// help was initiated. If the mouse hasn' moved much, no need to restart help.</param>
        /// <param name="newMousePosition">New mouse position</param>
        /// <returns>Returns True if the mouse has substantially moved from its old position
        /// to the new position, otherwise False</returns>
        bool IsNewHelpNeeded(Point oldMousePosition, Point newMousePosition);
    }
}
