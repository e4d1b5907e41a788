/*
 * Backs a tool window that shows a property editor for whatever is selected in the active
 * designer. On the first Loaded it subscribes to the shell's selection and active-editor events
 * and reads the current state. Every path converts the selected views into IPropertyEdit models,
 * filters them with IConditionalPropertyEdit, and hands them to a shared PropertyEditorModel.
 * While the control is not in a visual tree or is hidden, the selection is kept in
 * _pendingSelection and replayed on the next Loaded. A weak PropertyChanged listener on the active
 * designer reacts to "ActiveTool" and "EditPanel" changes, and one of four child elements is made
 * visible to show the editor or the reason it is empty.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Shell;
using System.ComponentModel.Composition;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Composition;
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.SourceModel.PropertyEditing;
using NationalInstruments.Core;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Interacton logic for the PropertyEditorHolder tool window.
    /// </summary>
    /// <remarks>
    /// The PropertyEditorHolder class is the View for the PropertyEditorHolder tool window
    /// </remarks>
    public partial class PropertyEditorHolder : UserControl, IPartImportsSatisfiedNotification, IWeakEventListener
    {
        /// <summary>
        /// One model instance for the control's lifetime. It is the editor's DataContext, receives
        /// InspectedObjects on every selection update and is added to the composition container in
        /// OnImportsSatisfied.
        /// </summary>
        private readonly PropertyEditorModel _propertyEditorModel = new PropertyEditorModel();

        /// <summary>
        /// Set once the shell events are subscribed, so a later Loaded event does not subscribe the
        /// handlers a second time.
        /// </summary>
        private bool _handlersInstalled;
        /// <summary>
        /// Null means nothing is deferred. An empty collection is still a pending update: it
        /// replays as an empty selection, which falls back to the edit panel's model.
        /// </summary>
        private IEnumerable<FrameworkElement> _pendingSelection;
        private DesignerEditControl _activeDesigner;	

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyEditorHolder"/> class.
		/// </summary>
	    public PropertyEditorHolder()
		{
			InitializeComponent();
            // The XAML-created editor binds to the shared model, so assigning InspectedObjects is
            // enough to refresh it.
            _propertyEditor.DataContext = _propertyEditorModel;
            // Handler wiring waits for Loaded, where the edit site and active designer are looked
            // up from this control's position in the tree.
            Loaded += OnLoaded;
		}		

        private DesignerEditControl ActiveDesigner
        {
            get { return _activeDesigner; }
            // Swaps the weak PropertyChanged subscription from the old designer to the new one.
            // The refresh runs only when the reference really changes, so assigning the same
            // designer again does not update the status text.
            set
            {
                if (_activeDesigner != value)
                {
                    if (_activeDesigner != null)
                    {
                        // An empty property name subscribes to every property change of the
                        // designer; ReceiveWeakEvent then picks the names it cares about.
                        PropertyChangedEventManager.RemoveListener(_activeDesigner, this, string.Empty);
                    }
                    _activeDesigner = value;
                    OnActiveDesignerChanged();
                    if (_activeDesigner != null)
                    {
                        PropertyChangedEventManager.AddListener(_activeDesigner, this, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Makes the new designer the editor's selection root and recomputes which status element
        /// is shown, treating a null designer as "no active document".
        /// </summary>
        private void OnActiveDesignerChanged()
        {
            _propertyEditor.SelectionRoot = ActiveDesigner;
            UpdatePropertyEditorText(ActiveDesigner);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Selection is pushed before ActiveDesigner is set because the text update triggered
            // by the setter reads InspectedObjects.
            if (!_handlersInstalled)
            {
                var editSite = DocumentEditSite.GetEditSite(this);
                var host = editSite.Host;
                var ui = host.CompositionContainer.GetExportedValue<IUserInterface>();
                ui.SelectedChanged += OnApplicationSelectionChanged;
                ui.ActiveEditorChanged += OnActiveEditorChanged;
                _handlersInstalled = true;
                UpdateSelectedProperties(ui.ActiveSelection.Select(item => item.View));
                ActiveDesigner = DesignerEditControl.GetActiveDesigner(this);
            }

            // Replays a selection that arrived while the control was hidden or out of the tree.
            // The call re-checks visibility before the model is touched.
            if (_pendingSelection != null)
            {
                UpdateSelectedProperties(_pendingSelection);
                _pendingSelection = null;
            }
        }

        /// <summary>
        /// Prefers the model behind each visual and falls back to the element itself. Elements that
        /// give neither are dropped. A null or empty selection is replaced by the model of the
        /// active designer's edit panel, unless that designer is read-only. The returned list may
        /// be empty but is never null.
        /// </summary>
        private List<IPropertyEdit> GetIPropertyEditsFromSelection(IEnumerable<FrameworkElement> selectedItems)
        {
            List<IPropertyEdit> targets = new List<IPropertyEdit>();
            if (selectedItems != null && selectedItems.Any())
            {
                foreach (FrameworkElement fe in selectedItems)
                {
                    IPropertyEdit target = fe.GetModelForVisual() as IPropertyEdit;
                    if (target == null)
                        target = fe as IPropertyEdit;
                    if (target != null)
                        targets.Add(target);
                }
            }
            else
            {
                var designer = DesignerEditControl.GetActiveDesigner(this);
                if (designer != null && designer.EditPanel != null && !designer.IsReadOnly)
                {
                    var editPanel = designer.EditPanel;
                    var target = editPanel.GetModelForVisual() as IPropertyEdit;
                    if (target != null)
                        targets.Add(target);
                }
            }
            return targets;
        }

        /// <summary>
        /// Assumes all non-<see cref="IConditionalPropertyEdit"/> targets also qualify
        /// </summary>
        /// <param name="target">The target to test.</param>
        /// <param name="targets">Basic list of items we are operating on</param>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private bool ConditionalPropertyEditFilter(IPropertyEdit target, IEnumerable<IPropertyEdit> targets)
        {
            // Each conditional target is asked with the full unfiltered list, so it can decide
            // based on what else is selected. Any other target always passes.
            IConditionalPropertyEdit conditionalTarget = target as IConditionalPropertyEdit;
            return conditionalTarget == null || conditionalTarget.ShouldPropertyEdit(targets);
        }

        private void OnActiveEditorChanged(object sender, ActiveEditorChangedArgs e)
        {
            // A null editor, or a designer without a selection tool, leaves selectedItems null,
            // which selects the edit panel fallback.
            IEnumerable<FrameworkElement> selectedItems = null;
            DesignerEditControl designer = null;
            if (e.ActiveEditor != null)
                designer = e.ActiveEditor.Designer;
            if (designer != null)
            {
                var selection = SelectionTool.GetSelectionTool(designer);
                if (selection != null)
                    selectedItems = selection.SelectedItems.Select(item => item.View);
            }
            // Selection is set before the designer so the status text computed by the setter sees
            // the new inspected objects.
            UpdateSelectedProperties(selectedItems);
            ActiveDesigner = designer;
        }

        /// <summary>
        /// Called when the active designer reports an EditPanel change. It re-reads that designer's
        /// current selection and refreshes the status text; without a selection tool nothing
        /// changes.
        /// </summary>
        private void OnEditPanelChanged()
        {
            if (_activeDesigner != null)
            {
                var selection = SelectionTool.GetSelectionTool(_activeDesigner);
                if (selection != null)
                {
                    UpdateSelectedProperties(selection.SelectedItems.Select(item => item.View));
                    UpdatePropertyEditorText(_activeDesigner);
                }
            }
        }

        /// <summary>
        /// Hides all four elements, then shows exactly one by priority. A read-only editor wins,
        /// then a missing document, then an empty selection, and otherwise the editor. For example,
        /// a null editor has no document, so only the "no active document" text is shown.
        /// </summary>
        private void UpdatePropertyEditorText(DesignerEditControl editor)
        {
            Document document = null;
            if (editor != null)
                document = Document.GetDocument(editor);

            _documentRunModeReadOnlyText.Visibility = Visibility.Collapsed;
            _noActiveDocumentText.Visibility = Visibility.Collapsed;
            _nothingToEditText.Visibility = Visibility.Collapsed;
            _propertyEditor.Visibility = Visibility.Collapsed;

            if (editor != null && editor.IsReadOnly)
            {
                _documentRunModeReadOnlyText.Visibility = Visibility.Visible; 
                return;
            }
            else if (document == null)
            {
                _noActiveDocumentText.Visibility = Visibility.Visible;
                return;
            }
            else if (_propertyEditorModel.InspectedObjects == null || _propertyEditorModel.InspectedObjects.Count() == 0)
            {
                _nothingToEditText.Visibility = Visibility.Visible;
                return;
            }
            _propertyEditor.Visibility = Visibility.Visible;
        }

        private void OnApplicationSelectionChanged(object sender, SelectedChangedArgs e)
        {
            if (e != null)
            {
                UpdateSelectedProperties(e.SelectedItems.Select(item => item.View));
                // Looks up the active designer through the imported Host, so this handler relies
                // on imports having been satisfied first.
                UpdatePropertyEditorText(DesignerEditControl.GetActiveDesigner(Host));
            }
        }

        private void UpdateSelectedProperties(IEnumerable<FrameworkElement> selectedItems)
        {
            // While detached or hidden, the update is only recorded. A null selection is stored as
            // an empty collection so that a pending update still exists.
            if (!UIHelpers.IsRooted(this) || Visibility != Visibility.Visible)
            {
                _pendingSelection = selectedItems ?? new Collection<FrameworkElement>();
                return;
            }

            IEnumerable<IPropertyEdit> propertyTargets = GetIPropertyEditsFromSelection(selectedItems);
            // Stores a lazy query, not a list: the filter runs each time InspectedObjects is
            // enumerated, against the captured target list.
            _propertyEditorModel.InspectedObjects =
                propertyTargets.Where((target) => ConditionalPropertyEditFilter(target, propertyTargets));
        }

        /// <summary>
        /// Allows external controls to select an item.
        /// </summary>
        /// <param name="selectedItem">selected item</param>
        public void SetSelectedItem(FrameworkElement selectedItem)
        {
            // Takes the same deferral path as UpdateSelectedProperties when the control is
            // detached or hidden.
            if (!UIHelpers.IsRooted(this) || Visibility != Visibility.Visible)
            {
                _pendingSelection = new Collection<FrameworkElement>() { selectedItem } ?? new Collection<FrameworkElement>();
                return;
            }
            // Runs the same conversion and filter on a single item, but checks no document or
            // read-only state. Only "nothing to edit" or the editor itself can become visible
            // here.
            List<FrameworkElement> selectedItems = new List<FrameworkElement>();
            selectedItems.Add(selectedItem);
            IEnumerable<IPropertyEdit> propertyTargets = GetIPropertyEditsFromSelection(selectedItems);
            _propertyEditorModel.InspectedObjects =
                propertyTargets.Where((target) => ConditionalPropertyEditFilter(target, propertyTargets));

            //need to call since we arent firing Selected or ActiveEditorChanged from usercontrols
            _documentRunModeReadOnlyText.Visibility = Visibility.Collapsed;
            _noActiveDocumentText.Visibility = Visibility.Collapsed;
            _nothingToEditText.Visibility = Visibility.Collapsed;
            _propertyEditor.Visibility = Visibility.Collapsed;

            if (_propertyEditorModel.InspectedObjects == null || _propertyEditorModel.InspectedObjects.Count() == 0)
            {
                _nothingToEditText.Visibility = Visibility.Visible;
                return;
            }
            _propertyEditor.Visibility = Visibility.Visible;

        }

        #region import support

        /// <summary>
        /// The reference to the composition host.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Called after the imports are satisified by the composition container.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // Both steps use Host.CompositionContainer, so Host must already be imported. Adding
            // the model to a batch lets the container fill the model's own imports.
            CompositionBatch batch = new CompositionBatch();
            batch.AddPart(_propertyEditorModel);
            // because the exported PropertyEditor instance was created outside of the batch,
            // do an imports satisified on it.
            Host.CompositionContainer.Compose(batch);
            AttributedModelServices.SatisfyImportsOnce(Host.CompositionContainer, _propertyEditor);
        }
        
        #endregion

        #region IWeakEventListener Members

        /// <summary>
        /// Provides a way for the current instance to respond to a weak event of the specified type.
        /// </summary>
        /// <param name="managerType">The type of <see cref="WeakEventManager" /> calling this method.</param>
        /// <param name="sender">The object that originated the event.</param>
        /// <param name="e">Event data that is specific to the event.</param>
        /// <returns>
        /// Returns true if the listener handled the event; false otherwise.
        /// </returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Events from other manager types are ignored but still reported as handled.
            // "ActiveTool" only re-applies the selection root and status text; "EditPanel" also
            // reloads the selection.
            if (managerType == typeof(PropertyChangedEventManager))
            {
                PropertyChangedEventArgs propertyChangedArgs = (PropertyChangedEventArgs)e;
                if (propertyChangedArgs.PropertyName == "ActiveTool")
                    OnActiveDesignerChanged();
                else if (propertyChangedArgs.PropertyName == "EditPanel")
                    OnEditPanelChanged();
            }
            return true;
        }

        #endregion
    }
}
