/*
 * Lets the user pick a node on the active project's system diagram and produces a highlight
 * trigger carrying that node's id. OnImportsSatisfied fills a flat list that starts with a
 * sentinel root entry, followed by one entry for each qualifying node, all marked as its children.
 * UpdateChildren then links entries by id, and a SystemDiagramTreeItem built from the sentinel
 * supplies the tree's items. Each trigger property reads the selected tree item.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.HelpServer.Triggers;
using NationalInstruments.InteractiveDocumentation.Model;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Interaction logic for HighlightSystemDiagramElementConfigurationUI.xaml
    /// </summary>
    public partial class HighlightSystemDiagramElementConfigurationUI : BaseTriggerConfigurationControl, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// One entry in the flat _sdelements list. Its Children collection is created with the
        /// object and is never null, and ToString gives the text shown in the tree and on the
        /// button.
        /// </summary>
        internal class HighlightSystemDiagramElement
        {
            public HighlightSystemDiagramElement(string displayName, string elementId, string target, string parentId,
                Collection<HighlightSystemDiagramElement> children)
            {
                DisplayName = displayName;
                ElementId = elementId;
                Target = target;
                ParentId = parentId;
                // A null argument leaves Children empty, and otherwise the supplied children are
                // appended.
                if (children != null)
                {
                    Children.AddRange(children);
                }
            }

            public string DisplayName { get; set; }
            public string ElementId { get; set; }
            public string Target { get; set; }
            public string ParentId { get; set; }
            public Collection<HighlightSystemDiagramElement> Children { get; } = new Collection<HighlightSystemDiagramElement>();

            public override string ToString()
            {
                return DisplayName;
            }
        }

        /// <summary>
        /// Creates each control through the imported composition host. The control needs its own
        /// Host import in OnImportsSatisfied, which plain construction would leave unset.
        /// </summary>
        internal class HighlightSystemDiagramElementTypeConfiguration : ITriggerConfigurationType
        {
            [Import(typeof(ICompositionHost))]
            public ICompositionHost Host { get; set; }

            public string TriggerDisplayName => LocalizedStrings.HighlightSystemDiagramElementTriggerDisplayName;

            public ITriggerConfiguration CreateTriggerConfigurationUI()
            {
                return Host.CreateInstance<HighlightSystemDiagramElementConfigurationUI>();
            }
        }

        /// <summary>
        /// Holds the sentinel root first and then one entry per qualifying diagram node.
        /// </summary>
        private readonly List<HighlightSystemDiagramElement> _sdelements = new List<HighlightSystemDiagramElement>();

        /// <summary>
        /// Serves as both the trigger name and the CSS class name.
        /// </summary>
        internal const string HighlightSystemDiagramElementTrigger = "HighlightSystemDiagramObject";

        /// <summary>
        /// The constructor for the system diagram element configurator.
        /// </summary>
        public HighlightSystemDiagramElementConfigurationUI()
        {
            InitializeComponent();
        }


        [Import(typeof(ICompositionHost))]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// The Trigger operation.
        /// </summary>
        public override string TriggerOperation
        {
            get
            {
                var tempSourceFileTreeItem = _sdtree.SelectedItem as SystemDiagramTreeItem;
                if (tempSourceFileTreeItem != null)
                {
                    // Every node entry has Target "System Diagram", so a normal selection gives
                    // "Highlight Content in System Diagram".
                    return "Highlight Content in " +
                           tempSourceFileTreeItem.SystemDiagramTreeElement.Target;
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
                var tempSourceFileTreeItem = _sdtree.SelectedItem as SystemDiagramTreeItem;
                if (tempSourceFileTreeItem != null)
                {
                    return tempSourceFileTreeItem.SystemDiagramTreeElement.ToString();
                }

                return LocalizedStrings.ButtonDisplayText_Error;
            }
        }

        /// <summary>
        /// The CSS Class Name for the Trigger.
        /// </summary>
        public override string TriggerCssClassName => HighlightSystemDiagramElementTrigger.NotLocalized();

        /// <summary>
        /// The selected Trigger
        /// </summary>
        public override TriggerInformation SelectedTriggerInfo
        {
            get
            {
                if (_sdtree.SelectedItem == null)
                {
                    // Returns null without a selection. Otherwise the single DIAGRAMOBJECTID
                    // parameter is the selected id, or an empty string if the selection is not a
                    // SystemDiagramTreeItem.
                    return null;
                }

                return new TriggerInformation
                {
                    TriggerName = HighlightSystemDiagramElementTrigger,
                    OrderedTriggerParameters =
                    {
                        {"DIAGRAMOBJECTID", GetSelectedItemId()}
                    }
                };
            }
        }

        /// <summary>
        /// Once all Imports are Satisfied perform this action.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // The sentinel uses the same string as display name and id and has null Target and
            // ParentId. Its id is what every node entry names as its parent.
            _sdelements.Add(new HighlightSystemDiagramElement("_SDRoot", "_SDRoot", null, null, null));

            // Locates the active project's system diagram definition and visits every Content
            // descendant of its root diagram.
            EnvoyManagementUtilities.FindSystemDiagramDefinition(Host.GetSharedExportedValue<IDocumentManager>().
                ActiveProject).RootDiagram.ForEachDescendantOfType<Content>(x =>
            {
                var node = x as Node;
                var systemDiagramElement = x as ISystemDiagramContent;

                // Skips anything that is not both a Node and system-diagram content with a
                // non-null SystemModelContent.
                if (systemDiagramElement?.SystemModelContent == null || node == null)
                {
                    return;
                }

                // Every node is placed directly under the sentinel with its alias name as display
                // text, so the tree is one level deep.
                _sdelements.Add(
                    new HighlightSystemDiagramElement(systemDiagramElement.SystemModelContent.AliasName,
                    node.Identifier.IdToString(), "System Diagram",
                    "_SDRoot", null));
            });
            

            // Since each node names the sentinel as its parent, this pass gives the sentinel all
            // the nodes as children.
            foreach (var sdElement in _sdelements)
            {
                UpdateChildren(sdElement);
            }

            // Builds the root wrapper from the sentinel found by display name, and the tree shows
            // only its children. The loop does not stop at a match, so the last entry named
            // "_SDRoot" becomes the root.
            foreach (var element in _sdelements)
            {
                if (element.DisplayName == "_SDRoot")
                {
                    var item = new SystemDiagramTreeItem(element);
                    DataContext = item;
                    _sdtree.ItemsSource = item.SystemDiagramTreeElements;
                }
            }
        }

        /// <summary>
        /// Overriden for user defined input validation.
        /// </summary>
        public override bool InputHasError(out string errorMessage)
        {
            var tempSourceFileTreeItem = _sdtree.SelectedItem as SystemDiagramTreeItem;
            const bool hasError = false;
            errorMessage = "";
            // An error is reported when no SystemDiagramTreeItem is selected or its entry has a
            // null id, and any other selection passes.
            if (tempSourceFileTreeItem == null || tempSourceFileTreeItem.SystemDiagramTreeElement.ElementId == null)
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

        /// <summary>
        /// Creates another control through Host, so it works only after the Host import has been
        /// set.
        /// </summary>
        public ITriggerConfiguration CreateTriggerConfigurationUI()
        {
            return Host.CreateInstance<HighlightSystemDiagramElementConfigurationUI>();
        }

        /// <summary>
        /// Returns an empty string when the selection is not a SystemDiagramTreeItem.
        /// </summary>
        private string GetSelectedItemId()
        {
            var selectedItem = _sdtree.SelectedItem as SystemDiagramTreeItem;
            var id = string.Empty;
            if (selectedItem != null)
            {
                id = selectedItem.SystemDiagramTreeElement.ElementId;
            }
            return id;
        }

        private void UpdateChildren(HighlightSystemDiagramElement element)
        {
            // Clearing first means repeated calls rebuild the children instead of adding
            // duplicates. Entries with a null id are never attached.
            element.Children.Clear();
            foreach (var sdElement in _sdelements)
            {
                if (sdElement.ParentId == element.ElementId && sdElement.ElementId != null)
                {
                    element.Children.Add(sdElement);
                }
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        internal class SystemDiagramTreeItem : System.ComponentModel.INotifyPropertyChanged
        {
            /// <summary>
            /// Stays null for the root wrapper and is used only to pass expansion upward.
            /// </summary>
            private readonly SystemDiagramTreeItem _parent;
            private bool _isExpanded;
            private bool _isSelected;

            public HighlightSystemDiagramElement SystemDiagramTreeElement { get; private set; }
            public Collection<SystemDiagramTreeItem> SystemDiagramTreeElements { get; private set; }
            public string DisplayName => SystemDiagramTreeElement.DisplayName;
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

                    // Expanding a node sets IsExpanded on each ancestor in turn, even when its own
                    // value was already true. Collapsing is never passed upward.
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
            public SystemDiagramTreeItem(HighlightSystemDiagramElement element)
            {
                SystemDiagramTreeElement = element;
                _parent = null;
                Initialize();
            }

            private SystemDiagramTreeItem(HighlightSystemDiagramElement element, SystemDiagramTreeItem parent)
            {
                SystemDiagramTreeElement = element;
                _parent = parent;
                Initialize();
            }

            private void Initialize()
            {
                _isSelected = false;
                _isExpanded = false;
                if (SystemDiagramTreeElement != null)
                {
                    UpdateChildren();
                }
            }

            private void UpdateChildren()
            {
                SystemDiagramTreeElements = new Collection<SystemDiagramTreeItem>();
                // Children is never null, so no check is needed before wrapping each child with
                // this item as its parent.
                foreach (var element in SystemDiagramTreeElement.Children)
                {
                    SystemDiagramTreeElements.Add(new SystemDiagramTreeItem(element, this));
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
