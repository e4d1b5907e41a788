using System;
using NationalInstruments.Controls;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Provides information about the changed active graph for which the associated event is raised.
    /// </summary>
    public class ActiveGraphChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Either graph may be null when there was no previous or no new active graph; the
        /// constructor stores whatever it is given.
        /// </summary>
        private readonly Graph _oldGraph;
        private readonly Graph _newGraph;

        /// <summary>
        /// Initializes a new instanceof the ActiveGraphChangedEventArgs class with the specified old and new <see cref="Graph"/>.
        /// </summary>
        /// <param name="oldGraph">The last active <see cref="Graph"/>.</param>
        /// <param name="newNewGraph">The current active <see cref="Graph"/>.</param>
        public ActiveGraphChangedEventArgs(Graph oldGraph, Graph newNewGraph)
        {
            _oldGraph = oldGraph;
            _newGraph = newNewGraph;
        }

        /// <summary>
        /// Gets the current active <see cref="Graph"/>.
        /// </summary>
        public Graph NewGraph => _newGraph;

        /// <summary>
        /// Gets the last active <see cref="Graph"/>.
        /// </summary>
        public Graph OldGraph => _oldGraph;
    }
}
