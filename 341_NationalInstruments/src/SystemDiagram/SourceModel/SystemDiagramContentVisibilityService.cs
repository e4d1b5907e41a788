using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using System.Linq;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Service that determines a system document content's visibility in diagram.
    /// </summary>
    internal class SystemDiagramContentVisibilityService : ISystemDiagramContentVisibilityService
    {
        /// <summary>
        /// Handles a <see cref="SystemDocumentSymbols.ShowInDiagram"/> value change for a <see cref="ISystemModelContent"/>.
        /// </summary>
        /// <param name="systemModelContent">The <see cref="ISystemModelContent"/> whose
        /// <see cref="SystemDocumentSymbols.ShowInDiagram"/> value changed.</param>
        /// <param name="contentManager">The <see cref="ISystemDocumentContentManager"/>.</param>
        public virtual void HandleShowInDiagramSymbolValueChange(ISystemModelContent systemModelContent, ISystemDocumentContentManager contentManager)
        {
            // When the symbol turns on, content is created only if none exists yet, so toggling it
            // on twice never adds a duplicate.
            if (systemModelContent.GetValueOrProvidedSymbolDefault(SystemDocumentSymbols.ShowInDiagram))
            {
                if (!contentManager.TryGetSystemDocumentContent(systemModelContent,
                     out var _))
                {
                    contentManager.CreateAndAddSystemDocumentContent(systemModelContent);
                }
            }
            else
            {
                // Turning the symbol off always removes the content, using the model's current
                // parent as the owner to remove it from.
                contentManager.RemoveSystemDocumentContent(systemModelContent, systemModelContent.Parent);
            }
        }

        /// <summary>
        /// Handles the <see cref="SystemModelOwnerChanged"/> for a <see cref="ISystemModelContent"/>
        /// that has an associated <see cref="ISystemDocumentContent"/>.
        /// </summary>
        /// <param name="change">The owner change.</param>
        /// <param name="contentManager">The <see cref="ISystemDocumentContentManager"/>.</param>
        /// <param name="createdNewSystemDocumentContent">True if a new <see cref="ISystemDocumentContent"/> was created as a result of the change.</param>
        public virtual void HandleSystemDocumentContentOwnerChange(OwnerChange<ISystemModelContent, ISystemModelContent> change, ISystemDocumentContentManager contentManager, bool createdNewSystemDocumentContent)
        {
            // Only perform the subsequent owner change behavior if we did not recreate a new SystemDocumentContent for
            // change.Target as a result of the owner change.
            if (!createdNewSystemDocumentContent
                && change.Kind == OwnerChangeKind.Move)
            {
                // The facade is looked up before the branch because the remove path writes
                // ShowInDiagram back through it.
                var facade = change.Target.FindSystemModelFacade();
                // Content that was shown loses its diagram entry when moved under an owner that is
                // not a tree and has no document content itself or above it, since it would have
                // no place to appear.
                if (change.Target.GetValueOrProvidedSymbolDefault(SystemDocumentSymbols.ShowInDiagram)
                    && !(change.NewOwner is ITree)
                    && change.Target.HasDocumentContent()
                    && !change.NewOwner.HasOrHasAncestorWithDocumentContent())
                {
                    contentManager.RemoveSystemDocumentContent(change.Target, change.OldOwner as IProcess);
                    // ShowInDiagram is cleared after removal so the stored value matches what the
                    // diagram now shows.
                    facade.SetValue(change.Target, SystemDocumentSymbols.ShowInDiagram, false);
                }
                else
                {
                    // In every other move case the existing content follows the model to its new
                    // owner; either owner may be null when it is not a process.
                    contentManager.MoveSystemDocumentContent(change.Target, change.OldOwner as IProcess, change.NewOwner as IProcess);
                }
            }
        }

        /// <summary>
        /// Determines whether a system document content should be created for the
        /// specified <see cref="ISystemModelContent"/> when it is added to the system model.
        /// </summary>
        /// <param name="systemModelContent">The <see cref="ISystemModelContent"/>.</param>
        /// <returns><c>true</c> if a system document content should be created and added;
        /// otherwise, <c>false.</c></returns>
        public virtual bool ShouldCreateAndAddSystemDocumentContent(ISystemModelContent systemModelContent)
        {
            // Content not yet attached to a model root always gets diagram content, because its
            // hidden state and symbol value cannot be judged yet.
            if (!systemModelContent.IsRooted())
            {
                return true;
            }

            // Rooted content is shown only when it is not hidden and ShowInDiagram, or its
            // provided default, is true.
            return !SystemDocumentContentUtilities.IsHidden(systemModelContent)
                   && systemModelContent.GetValueOrProvidedSymbolDefault(SystemDocumentSymbols.ShowInDiagram);
        }

        /// <summary>
        /// Set the content visibility of the hardware within the diagram.
        /// </summary>
        /// <param name="hardware">The hardware.</param>
        /// <param name="diagram">The diagram.</param>
        public virtual void SetContentVisibilityWithinDiagram(SystemHardware hardware, SystemHardwareDiagram diagram)
        {
            // One connected cable terminal makes the hardware visible and also turns on visibility
            // for the whole diagram.
            if (hardware.MyCableTerminals.Any(x => x.Connected))
            {
                hardware.IsContentVisible = true;

                // This will force all content hidden by default only to be displayed if they share a connection with another visible item.
                // Expected and desired behavior.
                diagram.IsContentVisible = true;
            }
            else
            {
                // We have cable terminals, however they are all unconnected.
                // Force all cable terminals to be visible.
                if (hardware.MyCableTerminals.Any())
                {
                    // Only movable terminals are forced visible; other terminal types keep their
                    // own setting.
                    foreach (var moveableCablingTerminal in hardware.MyCableTerminals.OfType<MoveableCablingTerminal>())
                    {
                        moveableCablingTerminal.IsContentVisible = true;
                    }
                    
                    hardware.IsContentVisible = true;
                    // Returning here keeps the hardware visible even when the diagram setting is
                    // off.
                    return;
                }

                // Hardware with no cable terminals at all simply follows the diagram setting.
                hardware.IsContentVisible = diagram.IsContentVisible;
            }
        }

        /// <summary>
        /// Sets the content visibility within the diagram, only if the value is false.
        /// If true, the default functionality will occur.
        /// </summary>
        /// <param name="hardware">The hardware.</param>
        public virtual void SetContentVisibilityOnEnsureView(SystemHardware hardware)
        {
            //Skipped to enable functionality based on value set within SetContentVisibilityWithinDiagram.
        }

        /// <summary>
        /// Vertical adjustment, based on hidden content.
        /// </summary>
        /// <returns>The vertical adjustment, in pixels.</returns>
        public virtual float LayoutHiddenContent(SystemHardware hardware, LayoutableData layoutableData)
        {
            // Hidden content never shifts the layout in this service.
            return 0f;
        }
    }
}
