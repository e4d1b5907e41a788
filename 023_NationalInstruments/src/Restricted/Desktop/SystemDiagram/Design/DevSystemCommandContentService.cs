/*
 * Builds the configuration pane for DevSystem content in two steps. First the base service adds
 * its commands, then every current command except the documentation group command is removed.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Desktop.SystemDiagram.Design
{
    /// <summary>
    /// A command content service for <see cref="DevSystemKind"/>.
    /// </summary>
    internal sealed class DevSystemCommandContentService : CommandContentService
    {
        #region Protected methods

        /// <inheritdoc/>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // The base call must come first, because the filtering below works on the commands it
            // added. If the base adds nothing, the loop removes nothing.
            base.CreateConfigurationPaneCommandContentCore(context, content);
            using (context.AddConfigurationPaneContent())
            {
                // Keep only Documentation for "Controller" (Fixed-shape PC). 
                foreach (var child in context.CurrentCommands.Except(EnumerableHelper.ToEnumerable(ConfigurationPaneCommands.DocumentationGroupCommand)))
                {
                    // CurrentCommands minus the documentation group command gives the set being
                    // removed, so that command is the only one left in the pane.
                    context.Remove(child);
                }
            }
        }
        #endregion
    }
}
