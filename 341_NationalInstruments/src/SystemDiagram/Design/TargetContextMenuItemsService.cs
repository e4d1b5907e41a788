/*
 * Gives target nodes on the system diagram a context menu: the builder registers the service for
 * TargetKind, and the service returns the same single rename command for any target element.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Supplies context menu commands for target elements once registered by the builder below.
    /// </summary>
    internal sealed class TargetContextMenuItemsService : ContextMenuItemsService
    {
        /// <inheritdoc/>
        protected override IEnumerable<ShellCommandInstance> GetItemsCore(IElementViewModel elementViewModel, ISystemDocumentContent content)
        {
            // The element view model and document content are not read, so every target gets this
            // one-item menu.
            yield return new ShellCommandInstance(CommonContextMenuCommands.RenameToCustomLabel);
        }
    }
    /// <summary>
    /// A source model builder for registering a context menu item service pertaining to target nodes.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemDiagram")]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    internal sealed class TargetContextMenuItemsServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc/>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Registering under TargetKind limits this service to models of that kind.
            helper.RegisterContextMenuItemsService<NationalInstruments.SystemModel.TargetKind>(new TargetContextMenuItemsService());
        }
    }
}
