using System;
using System.Linq;
using NationalInstruments.ExternalCode.SourceModel;

namespace NationalInstruments.Restricted.Matlab.SourceModel
{
    /// <summary>
    /// Deals with auto layout for <see cref="MatlabEntryPoint"/> instances.
    /// </summary>
    public class MatlabEntryPointConnectorPaneAutoLayoutHelper : ExternalLibraryEntryPointConnectorPaneAutoLayoutHelper
    {
        /// <summary>
        /// Instantiates an instance of <see cref="MatlabEntryPointConnectorPaneAutoLayoutHelper"/>.
        /// </summary>
        /// <param name="entryPoint">Entry point corresponding to this layout helper.</param>
        public MatlabEntryPointConnectorPaneAutoLayoutHelper(ExternalLibraryEntryPoint entryPoint) : base(entryPoint)
        {
        }

        /// <summary>
        /// Compares two diagram parameters to see if they should be grouped together on the connector pane.
        /// </summary>
        /// <param name="a">The first parameter.</param>
        /// <param name="b">The second parameter.</param>
        /// <returns>True if the diagram parameters should go next to each other, false otherwise.</returns>
        protected override bool AreAssociatedDiagramParameters(ExternalLibraryDiagramParameter a, ExternalLibraryDiagramParameter b)
        {
            // A null on either side never groups.
            if (a == null || b == null)
            {
                return false;
            }

            // An error parameter is never grouped with a regular one.
            if (a.IsError != b.IsError)
            {
                return false;
            }

            // All error parameters group together, so error in sits next to error out. Regular
            // parameters group only when they share the same owner.
            return a.IsError || a.Owner == b.Owner;
        }

        /// <summary>
        /// Gets the index at which the <see cref="ExternalLibraryDiagramParameter"/> should be placed when adding it to the connector pane.
        /// </summary>
        /// <param name="diagramParameter">The <see cref="ExternalLibraryDiagramParameter"/> whose index we want.</param>
        /// <returns>The index.</returns>
        protected override int GetDiagramParameterIndex(ExternalLibraryDiagramParameter diagramParameter)
        {
            int index = 0;
            if (!diagramParameter.IsError)
            {
                MatlabParameter parameter = diagramParameter.Owner as MatlabParameter;
                // A regular parameter takes its owner's position among the parameters that have
                // visible diagram parameters.
                index += EntryPoint.Parameters.Where(HasVisibleDiagramParameters).IndexOf(parameter);
            }
            else
            {
                // Error parameters go after all visible parameters, and at least at the last
                // left-side terminal. For example, 3 visible parameters and 5 left terminals give
                // max(3, 4) = 4.
                index += EntryPoint.Parameters.Where(HasVisibleDiagramParameters).Count();
                index = Math.Max(index, ConnectorPane.GetTerminalsForSide(NationalInstruments.CommonModel.TerminalSide.Left).Count() - 1);
            }
            return index;
        }
    }
}
