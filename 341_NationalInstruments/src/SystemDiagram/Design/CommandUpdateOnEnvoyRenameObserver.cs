using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Updates commands upon renaming of an element in a system diagram source model envoy.
    /// </summary>
    internal class CommandUpdateOnEnvoyRenameObserver : IModelObserver
    {
        private readonly SystemDiagramDocument _systemDiagram;
        /// <summary>
        /// A set, so observing the same element twice registers it once here.
        /// </summary>
        private readonly HashSet<Element> _observedModels = new HashSet<Element>();

        /// <summary>
        /// Initializes a new instance of <see cref="CommandUpdateOnEnvoyRenameObserver"/>.
        /// </summary>
        /// <param name="systemDiagram">The system diagram which will be updated.</param>
        public CommandUpdateOnEnvoyRenameObserver(SystemDiagramDocument systemDiagram)
        {
            _systemDiagram = systemDiagram;
        }

        /// <summary>
        /// Starts observing the given element for changes on its name and updates the commands for the source model envoy.
        /// </summary>
        /// <param name="model">The element to observe.</param>
        public void StartObserving(Element model)
        {
            _observedModels.Add(model);
            model.AddObserver(this);
            UpdateCommands();
        }

        /// <summary>
        /// Stops observing the given element and updates the commands for the source model envoy.
        /// </summary>
        /// <param name="model">The element to stop observing.</param>
        public void StopObserving(Element model)
        {
            // Removes only this element; other observed elements stay registered.
            model.RemoveObserver(this);
            _observedModels.Remove(model);
            UpdateCommands();
        }

        /// <summary>
        /// Stops observing all elements and updates the commands for the source model envoy.
        /// </summary>
        public void StopObservingAllModels()
        {
            // Detaches from every element before the set is cleared.
            foreach (var observedModel in _observedModels)
            {
                observedModel.RemoveObserver(this);
            }
            _observedModels.Clear();
            UpdateCommands();
        }

        /// <inheritdoc />
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc />
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc />
        public bool ModelDetached(Element modelElement)
        {
            // A detached element is only forgotten, without removing the observer or refreshing
            // commands.
            _observedModels.Remove(modelElement);
            return true;
        }

        /// <inheritdoc />
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only renames refresh commands, because only command text depends on names.
            if (propertyName == nameof(NationalInstruments.SourceModel.Envoys.Envoy.Name))
            {
                UpdateCommands();
            }
        }

        private void UpdateCommands()
        {
            // Use the document for the root edit site as opposed to the source model envoy. The forms document model doesn't 
            // change, but the root edit site's sender in the MSA document does when translating a source model to UML.
            _systemDiagram.ActiveEditControl?.EditSite?.RootEditSite?.RefreshCommandContent(NationalInstruments.Core.RefreshCommandOption.Default);
        }
    }
}
