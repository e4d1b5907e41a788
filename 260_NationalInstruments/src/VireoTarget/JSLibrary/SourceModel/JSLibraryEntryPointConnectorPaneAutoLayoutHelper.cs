using System;
using System.Linq;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.ExternalCode.SourceModel;

namespace NationalInstruments.VireoTarget.JSLibrary.SourceModel
{
    /// <summary>
    /// Provides the auto layout behaviors for the connector panes of <see cref="JSLibraryEntryPoint"/> instances
    /// </summary>
    public class JSLibraryEntryPointConnectorPaneAutoLayoutHelper : ExternalLibraryEntryPointConnectorPaneAutoLayoutHelper
    {
        /// <summary>
        /// Constructs a <see cref="JSLibraryEntryPointConnectorPaneAutoLayoutHelper"/> for the given JSLibrary entryPoint.
        /// </summary>
        /// <param name="entryPoint">The entryPoint to provide autoLayout behavior for.</param>
        public JSLibraryEntryPointConnectorPaneAutoLayoutHelper(ExternalLibraryEntryPoint entryPoint) : base(entryPoint)
        {
        }

        /// <summary>
        /// Provides specific comparison behavior to determine if the given diagram parameters are associated.
        /// </summary>
        /// <param name="a">The first diagram parameter to compare.</param>
        /// <param name="b">The second diagram parameter to compare.</param>
        /// <returns>True if the parameters are associated, false otherwise.</returns>
        protected override bool AreAssociatedDiagramParameters(ExternalLibraryDiagramParameter a, ExternalLibraryDiagramParameter b)
        {
            // A null on either side means there is no association.
            if (a == null || b == null)
                return false;
            // An error terminal never pairs with a data terminal.
            if (a.IsError != b.IsError)
                return false;

            // The second condition compares parameter data.  Since both a and b are data parameters, we check to see if
            // they belong to the same parameter object.
            return a.IsError || ReferenceEquals(a.Owner, b.Owner);
        }
    
        /// <summary>
        /// GetDiagramParameterIndex locates the given diagram parameter on the block diagram and its relative
        /// position within other parameters.
        /// </summary>
        /// <param name="diagramParameter">The parameter to get the index of.</param>
        /// <returns>
        /// The 0-based index of the diagram parameter in the terminallist of the connector pane excluding the first terminal,
        /// which should always be the VI.
        /// </returns>
        /// <remarks>
        /// <para>
        /// Index computed using:
        /// - (ErrorParameters have priority) Found in the entrypoints Parameters error diagram parameters
        /// - (Data parameters) Otherwise found in the parameters of the Entrypoint, joining the index of the parameter
        ///    with the index of the diagram parameter it's associated to.
        /// </para>
        /// </remarks>

        protected override int GetDiagramParameterIndex(ExternalLibraryDiagramParameter diagramParameter)
        {
            // Data parameters take their position among the parameters that have visible diagram
            // parameters. Error terminals go after all of those, or at the last bottom terminal if
            // that is further along.
            int diagramParameterIndex = 0;
            if (!diagramParameter.IsError)
            {
                // The owner is cast with as, so an owner that is not a JSLibraryParameter reaches
                // IndexOf as null.
                JSLibraryParameter param = diagramParameter.Owner as JSLibraryParameter;
                diagramParameterIndex +=
                    EntryPoint
                    .Parameters
                    .Where(HasVisibleDiagramParameters)
                    .IndexOf(param);
            }
            else
            {
                diagramParameterIndex +=
                    EntryPoint
                    .Parameters
                    .Where(HasVisibleDiagramParameters)
                    .Count();
                // For example, three visible data parameters and five bottom terminals give max(3,
                // 4) = 4. With no bottom terminals, the result is max(3, -1) = 3. Error in and
                // error out always get the same index.
                diagramParameterIndex =
                    Math.Max(
                        diagramParameterIndex,
                        ConnectorPane
                        .GetTerminalsForSide(CommonModel.TerminalSide.Bottom)
                        .Count()
                        - 1);
            }

            return diagramParameterIndex;
        }
    }
}
