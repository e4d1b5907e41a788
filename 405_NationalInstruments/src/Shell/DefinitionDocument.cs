using System;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part; its subclasses stand in 288 (the data viewer document), 212, 267, 300): the
    // document of an envoy's definition. Beside the source file document's editors it keeps the editor it shows, makes
    // its tool bar's view model, adds its own command content, hears the changes of its definition's properties and
    // tells when its display name changed.

    /// <summary>The editor a document shows.</summary>
    public partial class Document
    {
        private IDocumentEditControlInfo _activeEditorInfo;

        /// <summary>
        /// Gets or sets the editor the document shows: the one set last, else the editor of the active edit control of a
        /// source file document.
        /// </summary>
        public IDocumentEditControlInfo ActiveEditorInfo
        {
            get => _activeEditorInfo ?? (this as SourceFileDocument)?.ActiveEditControl?.EditorInfo;
            set => _activeEditorInfo = value;
        }

        /// <summary>Makes the view model of the document's tool bar; by default a tool bar that shows all its parts.</summary>
        /// <returns>The view model.</returns>
        public virtual DocumentToolBarViewModel CreateToolBarViewModel() => new DocumentToolBarViewModel();
    }

    /// <summary>
    /// A document that edits the definition of an envoy.
    /// </summary>
    public abstract class DefinitionDocument : SourceFileDocument, IModelObserver
    {
        /// <summary>Raised when the name the document shows changed.</summary>
        public event EventHandler DocumentDisplayNameChanged;

        /// <summary>Called when a property of an element of the document's model changed (the document observes its model as an
        /// <see cref="IModelObserver"/>, e.g. 212's project difference document its project); by default nothing happens.</summary>
        /// <param name="modelElement">The element.</param>
        /// <param name="propertyName">The property.</param>
        /// <param name="transactionItem">The change.</param>
        public virtual void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
        }

        /// <summary>Called when an element was added to an element the document observes; by default nothing happens.</summary>
        /// <param name="owner">The owner.</param>
        /// <param name="newComponent">The element added.</param>
        /// <param name="insertedAtIndex">Its index.</param>
        /// <param name="transactionItem">The change.</param>
        public virtual void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        /// <summary>Called when an element was removed from an element the document observes; by default nothing happens.</summary>
        /// <param name="owner">The owner.</param>
        /// <param name="oldComponent">The element removed.</param>
        /// <param name="transactionItem">The change.</param>
        public virtual void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        /// <summary>Called when an observed element left the model; the document keeps observing it.</summary>
        /// <param name="modelElement">The element.</param>
        /// <returns>True: the document goes on observing.</returns>
        public virtual bool ModelDetached(Element modelElement) => true;

        /// <summary>Gets whether the selection configuration pane shows the configuration of the document's selection; by
        /// default true (300's hierarchy document answers false).</summary>
        public virtual bool ShowConfigurationPane => true;

        /// <summary>Raises <see cref="DocumentDisplayNameChanged"/>.</summary>
        protected void OnDocumentDisplayNameChanged() => DocumentDisplayNameChanged?.Invoke(this, EventArgs.Empty);
    }
}
