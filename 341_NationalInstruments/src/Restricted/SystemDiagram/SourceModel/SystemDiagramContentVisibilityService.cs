using System.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// System diagram implementation of <see cref="ISystemDocumentContentVisibilityService"/> covering root source model
    /// content (processes, modules, connectors, and boards).
    /// </summary>
    internal class SystemDiagramContentVisibilityService : ISystemDiagramContentVisibilityService, ISystemDocumentContentVisibilityService
    {
        public virtual void HandleShowInDiagramSymbolValueChange(ISystemModelContent systemModelContent, ISystemDocumentContentManager contentManager)
        {
            if (systemModelContent.GetValueOrProvidedSymbolDefault(SystemDocumentSymbols.ShowInDiagram))
            {
                // Skips creation when visuals already exist, so turning the flag on twice never
                // makes duplicates.
                if (!contentManager.TryGetSystemDocumentContent(systemModelContent, out _))
                {
                    contentManager.CreateAndAddSystemDocumentContent(systemModelContent);
                }
            }
            else
            {
                // We don't just want to set content.IsContentVisible=false, we don't want visuals at all since they can
                // be mistakenly added by other services as it doesn't (previously) go through SDCM
                contentManager.RemoveSystemDocumentContent(systemModelContent, systemModelContent.Parent);
            }
        }

        public virtual void HandleSystemDocumentContentOwnerChange(OwnerChange<ISystemModelContent, ISystemModelContent> change, ISystemDocumentContentManager contentManager, bool createdNewSystemDocumentContent)
        {
            // Freshly created document content is already placed under its new owner, so only
            // moves of existing content are handled here.
            if (!createdNewSystemDocumentContent && change.Kind == OwnerChangeKind.Move)
            {
                var facade = change.Target.FindSystemModelFacade();

                // Content that is shown, has visuals, and moves under an owner with no visuals
                // anywhere in its ancestry would have nowhere to be drawn. Its visuals are removed
                // and ShowInDiagram is cleared so the stored flag matches what is drawn.
                if (change.Target.GetValueOrProvidedSymbolDefault(SystemDocumentSymbols.ShowInDiagram) &&
                    change.NewOwner is not ITree &&
                    change.Target.HasDocumentContent() &&
                    !change.NewOwner.HasOrHasAncestorWithDocumentContent())
                {
                    contentManager.RemoveSystemDocumentContent(change.Target, change.OldOwner as IProcess);
                    ((IPropertyValueSetter)facade).SetValue(change.Target, SystemDocumentSymbols.ShowInDiagram, false);
                }
                else
                {
                    contentManager.MoveSystemDocumentContent(change.Target, change.OldOwner as IProcess, change.NewOwner as IProcess);
                }
            }
        }

        /// <inheritdoc/>
        public virtual bool ShouldCreateAndAddSystemDocumentContent(ISystemModelContent systemModelContent)
        {
            // Unrooted content is always created, whatever its flags; the hidden and ShowInDiagram
            // checks apply only to rooted content.
            if (!systemModelContent.IsRooted())
            {
                return true;
            }

            // Show only content that is not hidden and has its ShowInDiagram value set.
            return !systemModelContent.IsHidden() &&
                systemModelContent.GetValueOrProvidedSymbolDefault(SystemDocumentSymbols.ShowInDiagram);
        }

        /// <summary>
        /// Set content visibility within the Diagram based on whether the terminals are connected.
        /// </summary>
        /// <remarks>If the terminals are connected show both the diagram document content and it's children, or hide all contents in diagram.</remarks>
        /// <param name="hardware"><see cref="SystemHardware"/> whose content visibility is toggled based on terminal connections.</param>
        /// <param name="diagram"><see cref="SystemHardwareDiagram"/> that should be toggled to match the visibility of the terminals.</param>
        public virtual void SetContentVisibilityWithinDiagram(SystemHardware hardware, SystemHardwareDiagram diagram)
        {
            // Any connected terminal shows both the hardware and its inner diagram.
            if (hardware.MyCableTerminals.Any(x => x.Connected))
            {
                hardware.IsContentVisible = true;
                diagram.IsContentVisible = true;
            }
            else if (hardware.MyCableTerminals.Any())
            {
                // With terminals but none connected, the moveable terminals stay visible so a
                // connection can still be made to them.
                foreach (var terminal in hardware.MyCableTerminals.OfType<MoveableCablingTerminal>())
                {
                    terminal.IsContentVisible = true;
                }
                hardware.IsContentVisible = true;
                // Don't set SystemHardwareDiagram visibility to false here as it may still be used
            }
            else
            {
                // Without terminals, the hardware simply follows the visibility of its inner
                // diagram.
                hardware.IsContentVisible = diagram.IsContentVisible;
            }
        }

        /// <summary>
        /// Called on EnsureView to allow service overrides to set content visibility.
        /// The base implementation does nothing.
        /// </summary>
        public virtual void SetContentVisibilityOnEnsureView(SystemHardware hardware)
        {
        }

        /// <inheritdoc/>
        public virtual float LayoutHiddenContent(SystemHardware hardware, LayoutableData layoutableData)
        {
            // The base implementation reserves no space for hidden content.
            return 0f;
        }
    }
}
