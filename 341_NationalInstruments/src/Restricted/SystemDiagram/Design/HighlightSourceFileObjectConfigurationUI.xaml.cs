/*
 * Lets the user pick an element inside a source file and produces a highlight trigger that names
 * the file and the element id. OnImportsSatisfied runs once the Host import is set. It collects
 * the project's function definitions by name and fills the combo box with the sorted names. It
 * then walks each definition's root diagram into the flat ObjectList and links parents to children
 * by id. Choosing a name in the combo box turns that file's root entry into a tree of
 * SourceFileTreeItem wrappers. The trigger properties all read from whichever tree item is
 * selected.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.HelpServer.Triggers;
using NationalInstruments.InteractiveDocumentation.Model;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Interaction logic for HighlightSourceFileObjectConfigurationUI.xaml
    /// </summary>
    public partial class HighlightSourceFileObjectConfigurationUI : BaseTriggerConfigurationControl, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// One entry in the flat ObjectList. It is tied to its parent only through the ParentId
        /// string and to its source file through FileName, and ToString gives the text shown on the
        /// tree and the button.
        /// </summary>
        internal class HighlightSourceFileObject
        {
            public HighlightSourceFileObject(string displayname,
                string elementid,
                string filename,
                string parentid,
                Collection<HighlightSourceFileObject> children)
            {
                DisplayName = displayname;
                ElementId = elementid;
                FileName = filename;
                ParentId = parentid;
                Children = children;
            }

            public string DisplayName { get; set; }
            public string ElementId { get; set; }
            public string FileName { get; set; }
            public string ParentId { get; set; }
            /// <summary>
            /// This is null for every entry built here until UpdateChildren assigns it, and
            /// SourceFileTreeItem enumerates it without a null check.
            /// </summary>
            public IReadOnlyCollection<HighlightSourceFileObject> Children { get; set; }

            public override string ToString()
            {
                return DisplayName;
            }
        }

        /// <summary>
        /// Creates each new control through the imported composition host. The control reads its
        /// own Host import in OnImportsSatisfied, so building it with new would leave Host unset.
        /// </summary>
        internal class HighlightSourceFileObjectTypeConfiguration : ITriggerConfigurationType
        {
            [Import(typeof(ICompositionHost))]
            public ICompositionHost Host { get; set; }

            public string TriggerDisplayName => LocalizedStrings.HighlightSourceFileObjectTriggerDisplayName;

            public ITriggerConfiguration CreateTriggerConfigurationUI()
            {
            return Host.CreateInstance<HighlightSourceFileObjectConfigurationUI>();
            }
        }

        /// <summary>
        /// Holds the names of the definitions found so far. It drops a second definition with the
        /// same name and, once sorted, supplies the combo box items.
        /// </summary>
        internal List<string> FileAlphaList = new List<string>();
        /// <summary>
        /// Holds one definition per distinct name, in discovery order, and the first definition
        /// found with a given name is the one kept.
        /// </summary>
        internal List<FunctionDefinition> FileList = new List<FunctionDefinition>();
        /// <summary>
        /// Holds every root and element entry across all files in one list. The tree structure
        /// exists only as ParentId/ElementId matches, resolved later by UpdateChildren.
        /// </summary>
        internal List<HighlightSourceFileObject> ObjectList = new List<HighlightSourceFileObject>();

        /// <summary>
        /// Serves as both the trigger name and the CSS class name.
        /// </summary>
        internal const string HighlightSourceFileObjectTrigger = "HighlightSourceFileObject";
        /// <summary>
        /// Parameter key for the file name in SelectedTriggerInfo, paired with SourceFileObjectId
        /// for the element id.
        /// </summary>
        internal const string SourceFileName = "FileName";
        internal const string SourceFileObjectId = "SourceFileObjectId";

        /// <summary>
        /// Constructor for the source file object configurator. Sets up the data binding for the controls.
        /// </summary>
        public HighlightSourceFileObjectConfigurationUI()
        {
            InitializeComponent();
            // Binds the combo box Text to itself so that the validation rule runs whenever typed
            // text is committed on lost focus. The rule is handed the Items collection while it is
            // still empty, and items are added in OnImportsSatisfied.
            var binding = new Binding
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.Self),
                Path = new PropertyPath(nameof(ComboBox.Text)),
                UpdateSourceTrigger = UpdateSourceTrigger.LostFocus
            };
            binding.ValidationRules.Add(new ItemPresentInComboBoxExtensionMatchValidationRule(_sourcefilelist.Items));
            BindingOperations.SetBinding(_sourcefilelist, ComboBox.TextProperty, binding);
        }

        [Import(typeof(ICompositionHost))]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// The selected Trigger
        /// </summary>
        public override TriggerInformation SelectedTriggerInfo
        {
            get
            {
                // Returns null when nothing is selected. Otherwise both parameters come from
                // helpers that fall back to an empty string if the selection is not a
                // SourceFileTreeItem.
                if (_sourcefiletree.SelectedItem == null)
                {
                    return null;
                }

                return new TriggerInformation
                {
                    TriggerName = HighlightSourceFileObjectTrigger,
                    OrderedTriggerParameters =
                    {
                        {SourceFileName, GetSelectedSourceFile()},
                        {SourceFileObjectId, GetSelectedItemId()}
                    }
                };
            }
        }

        /// <summary>
        /// The Trigger operation.
        /// </summary>
        public override string TriggerOperation
        {
            get
            {
                var tempSourceFileTreeItem = _sourcefiletree.SelectedItem as SourceFileTreeItem;
                if(tempSourceFileTreeItem != null)
                {
                    // Uses the file name of the selected entry rather than its display name, so
                    // any element from file A gives "Highlight Object on A".
                    return "Highlight Object on " + 
                        tempSourceFileTreeItem.SourceFileTreeElement.FileName;
                }

                return "Error";
            }
        }

        /// <summary>
        /// This is the text shown on the Button for trigger selections.
        /// </summary>
        public override string ButtonDisplayText
        {
            get
            {
                var tempSourceFileTreeItem = _sourcefiletree.SelectedItem as SourceFileTreeItem;
                if (tempSourceFileTreeItem != null)
                {
                    return tempSourceFileTreeItem.SourceFileTreeElement.ToString();
                }

                return LocalizedStrings.ButtonDisplayText_Error;
            }
        }

        /// <summary>
        /// The CSS Class Name for the Trigger.
        /// </summary>
        public override string TriggerCssClassName => HighlightSourceFileObjectTrigger.NotLocalized();

        /// <summary>
        /// Once all Imports are Satisfied perform this action.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // Requires Host to be set already. A definition is skipped when its name string is
            // already listed, and because the check is a linear List.Contains, discovery is
            // quadratic in the number of definitions.
            Host.GetSharedExportedValue<IDocumentManager>().ActiveProject.ForEachDescendantOfType<FunctionDefinition>(x =>
            {
                if (!FileAlphaList.Contains(x.Name.ToString()))
                {
                    FileList.Add(x);
                    FileAlphaList.Add(x.Name.ToString());
                }
            });
            // Only the name list is sorted. FileList keeps discovery order, which is harmless
            // because the combo box is later matched to a root entry by name.
            FileAlphaList.Sort();
            foreach (var file in FileAlphaList)
            {
                _sourcefilelist.Items.Add(file);
            }

            foreach (var file in FileList)
            {
                var tempFileName = file.Name.ToString();
                // The file's descendants are added before its root entry, which is fine because
                // linking happens afterwards by id.
                BuildHierarchy(file.RootDiagram.Components, tempFileName);

                // The root entry uses the file name as both display name and FileName and the root
                // diagram id as its ElementId. The ParentId "Root" is what
                // Sourcefilelist_OnSelectionChanged looks for.
                ObjectList.Add(new HighlightSourceFileObject(tempFileName,
                    file.RootDiagram.Identifier.IdToString(), tempFileName, "Root", null));
            }

            // This pass must cover every entry before any SourceFileTreeItem is built, since tree
            // items read Children. Each call scans the whole list.
            foreach (var srcObject in ObjectList)
            {
                UpdateChildren(srcObject);
            }
        }

        /// <summary>
        /// Overriden for user defined input validation.
        /// </summary>
        public override bool InputHasError(out string errorMessage)
        {
            var tempSourceFileTreeItem = _sourcefiletree.SelectedItem as SourceFileTreeItem;
            const bool hasError = false;
            errorMessage = "";
            // An error is reported when no SourceFileTreeItem is selected or its entry has a null
            // id, and every other selection passes.
            if (tempSourceFileTreeItem == null || tempSourceFileTreeItem.SourceFileTreeElement.ElementId == null)
            {
                errorMessage = LocalizedStrings.ErrorMessage_InvalidSelection;
                return true;
            }

            return hasError;

        }
        /// <summary>
        ///     PostErrorTriggerConfigurationChanged Event
        /// </summary>
        public override event EventHandler PostErrorTriggerConfigurationChanged
        {
            // Handlers are discarded and the event is never raised here.
            add { }
            remove { }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        private void BuildHierarchy(IEnumerable<Element> components, string file)
        {
            foreach(var element in components)
            {
                var content = element as Content;
                if (element.Components != null)
                {
                    BuildHierarchy(element.Components, file);
                }
                if (content != null)
                {
                    var parent = content.Owner as Content;
                    var literal = content as Literal;
                    var label = content as DiagramLabel;
                    var wire = content as Wire;
                    var methodCall = content as MethodCall;

                    // Keeps only Content that has a Content owner and a non-empty id and is not a
                    // wire.
                    if (parent != null && !content.Identifier.IdToString().IsEmpty() && wire == null)
                    {
                        // Picks the display name by kind: a literal uses DefaultName, a method
                        // call uses FileName, and anything else uses its XML element local name.
                        if(literal != null)
                        {
                            ObjectList.Add(new HighlightSourceFileObject(literal.DefaultName, literal.Identifier.IdToString(), file,
                                parent.Identifier.IdToString(), null));
                        }
                        else if (label != null)
                        {
                            // Places a label under the element it is attached to instead of its
                            // owner. A label attached to nothing, or to something that is not
                            // Content, is dropped.
                            parent = label.AttachedTo as Content;
                            if (parent != null)
                            { 
                                ObjectList.Add(new HighlightSourceFileObject(label.XmlElementName.LocalName, label.Identifier.IdToString(), file,
                                    parent.Identifier.IdToString(), null));
                            }
                        }
                        else if (methodCall != null)
                        {
                            ObjectList.Add(new HighlightSourceFileObject(methodCall.FileName, methodCall.Identifier.IdToString(), file,
                                parent.Identifier.IdToString(), null));
                        }
                        else
                        {
                            ObjectList.Add(new HighlightSourceFileObject(content.XmlElementName.LocalName, content.Identifier.IdToString(), file,
                                parent.Identifier.IdToString(), null));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An entry counts as a child when its ParentId equals this entry's ElementId and both come
        /// from the same file. The file check is waived only when this entry's ElementId is the
        /// literal "Root". Each call replaces Children with a new collection.
        /// </summary>
        private void UpdateChildren(HighlightSourceFileObject parent)
        {
            var children = new Collection<HighlightSourceFileObject>();
            foreach (var srcObject in ObjectList)
            {
                if (srcObject.ParentId == parent.ElementId)
                {
                    if (srcObject.FileName == parent.FileName || parent.ElementId == "Root")
                    {
                        children.Add(srcObject);
                    }
                }
            }
            parent.Children = children;
        }

        /// <summary>
        /// Returns an empty string when the selection is not a SourceFileTreeItem.
        /// </summary>
        private string GetSelectedItemId()
        {
            var selectedItem = _sourcefiletree.SelectedItem as SourceFileTreeItem;
            var id = string.Empty;
            if (selectedItem != null)
            {
                id = selectedItem.SourceFileTreeElement.ElementId;
            }
            return id;
        }

        /// <summary>
        /// Returns an empty string when the selection is not a SourceFileTreeItem.
        /// </summary>
        private string GetSelectedSourceFile()
        {
            var selectedItem = _sourcefiletree.SelectedItem as SourceFileTreeItem;
            var fileName = string.Empty;
            if (selectedItem != null)
            {
                fileName = selectedItem.SourceFileTreeElement.FileName;
            }
            return fileName;
        }

        private void Sourcefilelist_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            foreach (var srcObj in ObjectList)
            {
                // Finds the root entry whose display name equals the chosen file name. Names are
                // unique in FileList, so at most one root entry matches, and if none matches the
                // tree is left as it was.
                if (srcObj.DisplayName.Equals(_sourcefilelist.SelectedItem) && srcObj.ParentId.Equals("Root".NotLocalized()))
                {
                    var item = new SourceFileTreeItem(srcObj);
                    DataContext = item;
                    // The tree shows the root's children, not the root entry itself.
                    _sourcefiletree.ItemsSource = item.SourceFileTreeElements;
                    break;
                }
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        internal class SourceFileTreeItem : System.ComponentModel.INotifyPropertyChanged
        {
            /// <summary>
            /// Stays null for the root wrapper and is used only to pass expansion upward.
            /// </summary>
            private readonly SourceFileTreeItem _parent;
            private bool _isExpanded;
            private bool _isSelected;

            public HighlightSourceFileObject SourceFileTreeElement { get; private set; }
            public Collection<SourceFileTreeItem> SourceFileTreeElements { get; private set; }

            public string DisplayName => SourceFileTreeElement.DisplayName;

            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

            public bool IsSelected
            {
                get
                {
                    return _isSelected;
                }
                set
                {
                    if (value != _isSelected)
                    {
                        _isSelected = value;
                        NotifyPropertyChanged("IsSelected");
                    }
                }
            }
            public bool IsExpanded
            {
                get
                {
                    return _isExpanded;
                }
                set
                {
                    if (value != _isExpanded)
                    {
                        _isExpanded = value;
                        NotifyPropertyChanged("IsExpanded");
                    }

                    // Expanding a node sets IsExpanded on each ancestor in turn, so the node
                    // becomes visible. This runs even when the value did not change, and
                    // collapsing is never passed upward.
                    if (_isExpanded && _parent != null)
                    {
                        _parent.IsExpanded = true;
                    }
                }
            }

            /// <summary>
            /// Builds the root wrapper. Initialize then wraps the whole subtree eagerly through the
            /// private constructor.
            /// </summary>
            public SourceFileTreeItem(HighlightSourceFileObject element)
            {
                SourceFileTreeElement = element;
                _parent = null;
                Initialize();
            }

            private SourceFileTreeItem(HighlightSourceFileObject element, SourceFileTreeItem parent)
                {
                    SourceFileTreeElement = element;
                    _parent = parent;
                    Initialize();
                }

            private void Initialize()
            {
                _isSelected = false;
                _isExpanded = false;
                // SourceFileTreeElements stays null when the wrapped entry is null.
                if(SourceFileTreeElement != null)
                {
                    UpdateChildren();
                }
            }

            private void UpdateChildren()
            {
                SourceFileTreeElements = new Collection<SourceFileTreeItem>();
                // Throws if Children was never assigned, which is why every entry goes through the
                // outer UpdateChildren first.
                foreach (var element in SourceFileTreeElement.Children)
                {
                    SourceFileTreeElements.Add(new SourceFileTreeItem(element, this));
                }
            }

            private void NotifyPropertyChanged(string propertyName)
            {
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }

            protected virtual void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs args)
            {
                PropertyChanged?.Invoke(this, args);
            }
        }
    }
}
