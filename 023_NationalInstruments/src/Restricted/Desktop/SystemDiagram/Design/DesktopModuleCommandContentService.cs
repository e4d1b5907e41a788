/*
 * Adjusts the configuration pane for desktop module content by removing the slot number command
 * from the identity group. The override never calls the base implementation, so in the pane for
 * this kind nothing is added and only this removal takes place.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Desktop.SystemDiagram.SourceModel;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.Desktop.SystemDiagram.Design
{
    /// <summary>
    /// A command content service for <see cref="DesktopModuleKind"/>.
    /// </summary>
    sealed class DesktopModuleCommandContentService : CommandContentService
    {
        #region Protected methods

        /// <inheritdoc/>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            using (context.AddConfigurationPaneContent())
            {
                // Remove slot number from the configuration pane.
                using (context.AddGroup(IdentityCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
                { 
                    // The using blocks open the pane content and then the identity group with the
                    // configuration pane layout. They close in reverse order, and the removal
                    // applies within that group.
                    context.Remove(IdentityCommands.SlotNumber);
                }
            }
        }
        #endregion
    }
}
