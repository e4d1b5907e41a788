/*
 * Adds a class-selection widget to the context menu and Configuration Pane for control reference
 * controls, data accessors of control references and class-specifier literals, and runs the browse
 * dialog that changes their class. The public Add* entry points test the selection with the
 * Should* predicates and then add the shared command instances built in the static constructor.
 * When a browse command runs, OnSelectControlClass builds (once) a parent-to-children map of proxy
 * types from the host's ControlReferenceProxyManager, turns it into a sorted tree, and shows a
 * modal window with the current class preselected. It then converts the chosen proxy type to a
 * ValriTor and applies it to every selected element inside one transaction. The display command
 * shows the selection's single distinct class, or a "multiple classes" text.
 */
namespace NationalInstruments.VI.Design
{
    using NationalInstruments.Composition;
    using NationalInstruments.Controls.Shell.FilteredTreeView;
    using NationalInstruments.ContextualHelp;
    using NationalInstruments.Controls.Shell;
    using NationalInstruments.Controls.SourceModel;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Design;
    using NationalInstruments.LabVIEW.VI.Resources;
    using NationalInstruments.MocCommon.Design;
    using NationalInstruments.MocCommon.SourceModel;
    using NationalInstruments.PanelCommon.SourceModel;
    using NationalInstruments.PanelRuntime;
    using NationalInstruments.Shell;
    using NationalInstruments.SourceModel;
    using NationalInstruments.VI.Common;
    using NationalInstruments.VI.SourceModel;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Defines the commands for the context menu on the Control and Indicators palette.
    /// </summary>
    public static class ControlClassSelectionCommands
    {
        /// <summary>
        /// Cached maps of any <see cref="ControlReferenceProxy"/> to any children classes for the proxy. This is
        /// constructed on-demand.
        /// </summary>
        private static Dictionary<Type, IList<Type>> _parentProxyToChildrenMap;
        /// <summary>
        /// The context-menu item sits at weight 0.05, and its separator sits at 0.06 so that it
        /// sorts directly after the item.
        /// </summary>
        private static readonly double ContextMenuCommandWeight = 0.05;
        /// <summary>
        /// Used as the weight of the composite group. The Configuration Pane separator is placed at
        /// 0.11, just after it.
        /// </summary>
        private static readonly double ConfigurationPaneCommandWeight = 0.1;
        /// <summary>
        /// The top of the class hierarchy. Selection predicates test assignability to it, the map
        /// builder stops climbing at it, and the browse tree is rooted at it.
        /// </summary>
        private static readonly Type RootProxyType = typeof(ControlReferenceProxy);

        /// <summary>
        /// A composite command that contains all of the controllable pieces of the control class selection widget.
        /// </summary>
        private static readonly ICommandEx SelectClassCompositeCommand;

        /// <summary>
        /// A relay command bound to the text box in the Configuration Pane that displays the current class choice.
        /// </summary>
        private static readonly ICommandEx SelectClassDisplayCommand;

        /// <summary>
        /// A relay command bound to the browse button for selecting an alternative class for a class-specifier literal.
        /// </summary>
        private static readonly ICommandEx SelectClassForClassSpecifierLiteralCommand;

        /// <summary>
        /// A relay command bound to the browse button for selecting an alternative class for a control reference control.
        /// </summary>
        private static readonly ICommandEx SelectClassForControlReferenceControlCommand;

        /// <summary>
        /// A relay command bound to the browse button for selecting an alternative class for an accessor for a array of
        /// control references.
        /// </summary>
        private static readonly ICommandEx SelectClassForControlReferenceDataAccessorCommand;

        /// <summary>
        /// Gets a localized string for the label in the Configuration Pane when the selection has multiple types per
        /// element (e.g., an array input and a scalar input or just multiple inputs with disparate types).
        /// </summary>
        internal static string GetMultipleClassesSelectedDisplayText
        {
            get
            {
                // Shown whenever the selection yields zero or more than one distinct class.
                return LocalizedStrings.ControlClassSelection_MultipleClassesSelected;
            }
        }

        /// <summary>
        /// Adds the context menu contents for a Control Reference control.
        /// </summary>
        /// <param name="context">The context to add the context-menu items to.</param>
        public static void AddContextMenuContentForControlReferenceControl(ICommandPresentationContext context)
        {
            // Each predicate requires every selected item to be of its own kind. A selection
            // mixing controls and accessors therefore matches neither branch and adds nothing.
            if (ShouldAddControlReferenceFrontPanelControlContent(context.Selection))
            {
                AddContextMenuContentForControlReferenceFrontPanelControl(context);
            }
            else if (ShouldAddControlReferenceDataAccessorContent(context.Selection))
            {
                AddContextMenuContentForControlReferenceDataAccessor(context);
            }
        }

        /// <summary>
        /// Adds the context menu contents for a class specifier literal.
        /// </summary>
        /// <param name="context">The context to add the context-menu items to.</param>
        public static void AddContextMenuContentForClassSpecifierLiteral(ICommandPresentationContext context)
        {
            AddClassSelectionContextMenu(context, SelectClassForClassSpecifierLiteralCommand);
        }

        private static void AddContextMenuContentForControlReferenceFrontPanelControl(ICommandPresentationContext context)
        {
            AddClassSelectionContextMenu(context, SelectClassForControlReferenceControlCommand);
        }

        private static void AddContextMenuContentForControlReferenceDataAccessor(ICommandPresentationContext context)
        {
            AddClassSelectionContextMenu(context, SelectClassForControlReferenceDataAccessorCommand);
        }

        private static void AddClassSelectionContextMenu(ICommandPresentationContext context, ICommandEx selectionCommand)
        {
            // All three Add* variants share this layout and differ only in which browse command
            // executes.
            context.Add(new ShellCommandInstance(selectionCommand)
            {
                Weight = ContextMenuCommandWeight,
                LabelTitle = LocalizedStrings.ControlClassSelection_ContextMenuText
            });
            // The +0.01 offset places the separator immediately after the Select Class item.
            context.Add(CommandHelpers.SeparatorItem.SetWeight(ContextMenuCommandWeight + 0.01));
        }

        /// <summary>
        /// Adds the Configuration Pane contents for a Control Reference control.
        /// </summary>
        /// <param name="context">The context to add the configuration pane items to.</param>
        public static void AddConfigurationPaneContentForControlReferenceControl(ICommandPresentationContext context)
        {
            if (ShouldAddControlReferenceFrontPanelControlContent(context.Selection))
            {
                AddConfigurationPaneContentForControlReferenceFrontPanelControl(context);
            }
            else if (ShouldAddControlReferenceDataAccessorContent(context.Selection))
            {
                AddConfigurationPaneContentForControlReferenceDataAccessor(context);
            }
        }

        /// <summary>
        /// Adds the configuration pane contents for a class specifier literal.
        /// </summary>
        /// <param name="context">The context to add the configuration-pane items to.</param>
        public static void AddConfigurationPaneContentForClassSpecifierLiteral(ICommandPresentationContext context)
        {
            AddClassSelectionConfigurationPaneContent(context, SelectClassForClassSpecifierLiteralCommand);
        }

        private static void AddConfigurationPaneContentForControlReferenceFrontPanelControl(ICommandPresentationContext context)
        {
            AddClassSelectionConfigurationPaneContent(context, SelectClassForControlReferenceControlCommand);
        }

        private static void AddConfigurationPaneContentForControlReferenceDataAccessor(ICommandPresentationContext context)
        {
            AddClassSelectionConfigurationPaneContent(context, SelectClassForControlReferenceDataAccessorCommand);
        }

        private static void AddClassSelectionConfigurationPaneContent(ICommandPresentationContext context, ICommandEx selectionCommand)
        {
            // The star column gives the read-only text box all spare width, and the auto column
            // fits the ellipsis button.
            var propertyColumns = new ColumnDefinition[]
            {
                // This makes the first column take up as much space as possible, and the other columns take up the minimum necessary
                new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                new ColumnDefinition { Width = GridLength.Auto }
            };

            // The nesting matters: the composite group sits inside the Behavior group, so the text
            // box and browse button are laid out together in one row under the composite's label.
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
            {
                // NumberOfColumns is taken from propertyColumns, so it is 2 and matches the two
                // items added inside this group.
                using (context.AddGroup(SelectClassCompositeCommand, new NColumnLayoutFactory
                {
                    CreateLabel = true,
                    NumberOfColumns = propertyColumns.Count(),
                    ColumnDefinitions = propertyColumns,
                    ColumnSpacing = 0
                }))
                {
                    // The text shown here comes from DisplayCurrentControlClass, which is wired
                    // into SelectClassDisplayCommand in the static constructor.
                    context.Add(
                        SelectClassDisplayCommand,
                        new TextBoxFactory
                        {
                            CreateLabel = false,
                            IsReadOnly = true
                        });

                    // The shared browse command gets the tooltip text as its label before being
                    // added as an ellipsis button.
                    context.Add(
                        selectionCommand.SetLabelTitle(LocalizedStrings.ControlClassSelection_ClassBrowserButtonTooltip),
                        EllipsisButtonFactory.ForConfigurationPane);
                }

                // The weight 0.11 keeps the separator just after the composite group, which has
                // weight 0.1.
                context.Add(CommandHelpers.SeparatorItem.SetWeight(ConfigurationPaneCommandWeight + 0.01));
            }
        }

        internal static bool ShouldAddControlReferenceFrontPanelControlContent(IEnumerable<IViewModel> selection)
        {
            // Any() is needed because All() is true on an empty sequence; without it an empty
            // selection would qualify.
            return selection.Any()
                && selection.All(selectedItem => IsControlReferenceControl(selectedItem))
                && !ContainsElementConnectedToTypeDefinition(selection);
        }

        private static bool IsControlReferenceControl(IViewModel viewModel)
        {
            var model = viewModel.Model;

            // Only OpaqueRefnumModel items whose representation type is a ControlReferenceProxy,
            // or a subclass of it, count as control reference controls.
            return model is OpaqueRefnumModel
                && ((OpaqueRefnumModel)model).RepresentationType.IsRuntimeTypeAssignableTo(RootProxyType);
        }

        internal static bool ShouldAddControlReferenceDataAccessorContent(IEnumerable<IViewModel> selection)
        {
            // Same shape as the front-panel check, plus a rule excluding accessors bound to arrays
            // whose element is linked to a type definition.
            return selection.Any()
                && selection.All(selectedItem => IsControlReferenceDataAccessor(selectedItem))
                && !ContainsElementConnectedToTypeDefinition(selection)
                && !ContainsDataAccessorWithArrayElementConnectedToTypeDefinition(selection);
        }

        private static bool IsControlReferenceDataAccessor(IViewModel viewModel)
        {
            var model = viewModel.Model;

            // GetElementTypeIfArray lets both a scalar refnum and an array of refnums qualify.
            // Accessors with no DataItem are rejected before their DataType is read.
            return model is DataAccessor
                && ((DataAccessor)model).DataItem != null
                && ((DataAccessor)model).DataItem.DataType.GetElementTypeIfArray().IsRuntimeTypeAssignableTo(RootProxyType);
        }

        private static bool ContainsElementConnectedToTypeDefinition(IEnumerable<IViewModel> selection)
        {
            // A single linked element is enough to suppress the content for the whole selection.
            return selection.Any(selectedItem => selectedItem.Model as Element != null
                && TypeDefinitionHelpers.IsConnectedToTypeDefinition((Element)selectedItem.Model));
        }

        private static bool ContainsDataAccessorWithArrayElementConnectedToTypeDefinition(IEnumerable<IViewModel> selection)
        {
            return selection.Any(selectedItem =>
            {
                if (selectedItem.Model as DataAccessor != null)
                {
                    // The accessor's bound control element is checked as an array. If it is one,
                    // its ArrayElement, rather than the accessor itself, is tested for a
                    // type-definition link.
                    var arrayModel = ((DataAccessor)selectedItem.Model).ItemBindingControlElement as IArrayModel;
                    if (arrayModel != null && TypeDefinitionHelpers.IsConnectedToTypeDefinition(arrayModel.ArrayElement))
                    {
                        // Returning true here will prevent the "Select Class Displayed" button from appearing in the configuration pane
                        // It will also prevent the "Select Class..." item from appearing in the right-click menu
                        return true;
                    }
                }
                // Non-accessors, and accessors not bound to an array model, never trigger the
                // exclusion.
                return false;
            });
        }

        /// <summary>
        /// Fills the read-only text box. Example: two accessors bound to arrays of class X and one
        /// control of class X all yield X, giving one distinct class, so X's display name is shown
        /// upright. Controls of classes A and B give two classes, so the italic "multiple" text is
        /// shown. The method returns true in every case.
        /// </summary>
        internal static bool DisplayCurrentControlClass(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var commandParameter = parameter as TextCommandParameter;
            // Wire view models are removed first, so they contribute no class to the distinct set.
            var uniqueControlClasses = GetUniqueControlClassTypes(selection.NotOfType<WireViewModel, IViewModel>());

            if (uniqueControlClasses.Count() == 1)
            {
                var controlReferenceType = uniqueControlClasses.ElementAt(0);
                var converter = new ControlReferenceValriTorToDisplayNameConverter();
                // The converter turns the class ValriTor into the readable name shown in the text
                // box.
                commandParameter.Text = converter.Convert(controlReferenceType);
                commandParameter.Italicize = false;
            }
            else
            {
                // Found zero or multiple classes, so state that multiple are selected.
                commandParameter.Text = GetMultipleClassesSelectedDisplayText;
                // Italics set the placeholder text apart from a real class name.
                commandParameter.Italicize = true;
            }

            return true;
        }

        private static IEnumerable<ValriTor> GetUniqueControlClassTypes(IEnumerable<IViewModel> selection)
        {
            // Distinct relies on ValriTor equality. Because array accessors are reduced to their
            // element type, they collapse with scalar items of the same class.
            return selection.Select(selectedItem => GetCurrentControlClass(selectedItem.Model)).Distinct();
        }

        private static ValriTor GetCurrentControlClass(object model)
        {
            // Checks are made in order: refnum control, then accessor with a DataItem, then
            // class-specifier literal. Any other model logs and yields Unset, which still counts
            // as one distinct value for the caller.
            if (model as OpaqueRefnumModel != null)
            {
                return ((OpaqueRefnumModel)model).RepresentationType;
            }
            else if (model as DataAccessor != null && ((DataAccessor)model).DataItem != null)
            {
                return ((DataAccessor)model).DataItem.DataType.GetElementTypeIfArray();
            }
            else if (model as Literal != null && ((Literal)model).ModelBehavior is IClassSpecifierBehavior)
            {
                // The literal's datatype is the class specifier that identifies the control's class.
                return ((Literal)model).DataType;
            }
            else
            {
                // The command enablement requirements should prevent this situation but this is defensive in case they are later relaxed.
                Log.ReportErrorInternal(1828946583u,
                                        "Unexpected model type of '" + model.GetType() + "' for control class lookup");
                return ValriTor.Unset;
            }
        }

        private static void OnSelectControlClassForClassSpeciferLiteral(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only literal view models are passed on, so the Literal cast in the update delegate
            // holds for each item.
            OnSelectControlClass(selection.OfType<LiteralViewModel>(), host, UpdateControlClassForClassSpecifierLiteral);
        }

        /// <summary>
        /// Replaces the literal's whole data type with the chosen class.
        /// </summary>
        internal static void UpdateControlClassForClassSpecifierLiteral(Element e, ValriTor updatedControlClass)
        {
            ((Literal)e).DataType = updatedControlClass;
        }

        private static void OnSelectControlClassForControlReferenceControl(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The selection is passed unfiltered. The update casts every model to
            // OpaqueRefnumModel, relying on the command being offered only when all items are
            // refnum controls.
            OnSelectControlClass(selection, host, UpdateControlClassForControlReferenceControl);
        }

        /// <summary>
        /// Replaces the control's representation type with the chosen class.
        /// </summary>
        internal static void UpdateControlClassForControlReferenceControl(Element e, ValriTor updatedControlClass)
        {
            ((OpaqueRefnumModel)e).RepresentationType = updatedControlClass;
        }

        private static void OnSelectControlClassForControlReferenceDataAccessor(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only DataAccessorEditor view models are passed on to the accessor update.
            OnSelectControlClass(selection.OfType<DataAccessorEditor>(), host, UpdateControlClassForControlReferenceDataAccessor);
        }

        internal static void UpdateControlClassForControlReferenceDataAccessor(Element e, ValriTor updatedControlClass)
        {
            var dataItem = ((DataAccessor)e).DataItem;
            // Array shape is preserved. A fixed-size array keeps its rank sizes, and any other
            // array keeps its rank. For example, a 2D array of X becomes a 2D array of the chosen
            // Y, while a scalar accessor simply becomes Y.
            if (dataItem != null && dataItem.DataType.IsArray())
            {
                dataItem.DataType = dataItem.DataType.IsFixedSizeArray() ? updatedControlClass.MakeFixedSizeArray(dataItem.DataType.GetRankSizes().ToArray()) : updatedControlClass.MakeArray(dataItem.DataType.GetRank());
            }
            else
            {
                dataItem.DataType = updatedControlClass;
            }
        }

        private static void OnSelectControlClass(IEnumerable<IViewModel> selection, ICompositionHost host, Action<Element, ValriTor> updateControlClass)
        {
            // Materializing the selection keeps the filtered sequence from being re-evaluated by
            // the dialog, the Count and ElementAt calls and the loop.
            selection = selection.ToList();
            var selectedControlClassValriTor = GetClassSelection(selection, host);
            // A cancelled dialog, or no choice, yields Unset, and an empty selection also skips
            // the update. The transaction manager is taken from the first element, and all updates
            // are grouped in one transaction named "Changing class type".
            if (selectedControlClassValriTor != ValriTor.Unset && selection.Count() > 0)
            {
                ((Element)selection.ElementAt(0).Model).TransactionManager.Transact(
                "Changing class type",
                TransactionPurpose.User,
                () =>
                {
                    foreach (var item in selection)
                    {
                        updateControlClass((Element)item.Model, selectedControlClassValriTor);
                    }
                });
            }
        }

        private static ValriTor GetClassSelection(IEnumerable<IViewModel> selection, ICompositionHost host)
        {
            // Must run before building the window, because the window reads the static map
            // directly.
            EnsureClassesDiscovered(host);
            var classBrowserWindow = ConstructClassBrowserWindow(selection);
            // ShowDialog is modal and returns a nullable bool. Only an explicit true is treated as
            // acceptance.
            var dialogResult = classBrowserWindow.ShowDialog();
            // The window uses single selection, so the first selected item is the choice. Its
            // proxy type is converted to a ValriTor.
            return (dialogResult == true && classBrowserWindow.FilteredTreeView.SelectedItems != null && classBrowserWindow.FilteredTreeView.SelectedItems.Count > 0) ? GetValriTorFromClassBrowserItem(classBrowserWindow.FilteredTreeView.SelectedItems[0] as ControlClassFilteredTreeViewItem, host) : ValriTor.Unset;
        }

        private static ValriTor GetValriTorFromClassBrowserItem(ControlClassFilteredTreeViewItem treeViewItem, ICompositionHost host)
        {
            // Translates the chosen .NET proxy type into the ValriTor form that the models store.
            return DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(
                treeViewItem.ProxyType,
                new DefaultPropertyTypeDescriber(),
                host);
        }

        private static void EnsureClassesDiscovered(ICompositionHost host)
        {
            // The map is built on first use and then reused for every later call, whatever host is
            // passed.
            if (_parentProxyToChildrenMap == null)
            {
                _parentProxyToChildrenMap = BuildParentToChildrenTypeMap(host);
            }
        }

        private static FilteredTreeViewSelectionWindow ConstructClassBrowserWindow(IEnumerable<IViewModel> selection)
        {
            // A fresh item tree is built from the cached map each time the window opens, so
            // preselection below always targets new item instances.
            var itemSource = ConstructFilteredTreeViewClassHierarchy(_parentProxyToChildrenMap);
            // The owner is the active application window, or null if none is active.
            var window = new FilteredTreeViewSelectionWindow(itemSource)
            {
                Title = LocalizedStrings.ControlClassSelection_SelectionWindowTitle,
                ShowInTaskbar = false,
                Owner = Application.Current.Windows.Cast<Window>().FirstOrDefault(window1 => window1.IsActive),
                Width = 300,
                Height = 400,
                MinWidth = 250,
                MinHeight = 300,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
            };
            // Single selection, with interior nodes selectable, lets a parent class be chosen as
            // well as a leaf class.
            window.FilteredTreeView.SelectionMode = FilteredTreeViewSelectionMode.Single;
            window.FilteredTreeView.OnlyLeavesSelectable = false;

            // Select the currectly selected type (disabled if there are multiple selected types).
            var uniqueControlClasses = GetUniqueControlClassTypes(selection);
            // When the selection holds several classes, the window opens with nothing preselected.
            if (uniqueControlClasses.Count() == 1)
            {
                // The tree is keyed by runtime proxy types, so the current ValriTor is converted
                // before the search. If no node matches, for example because the class is hidden,
                // the tree opens with nothing preselected.
                var currentControlClassType = PFTypes.ValriTorToRuntimeType(uniqueControlClasses.ElementAt(0));
                var initialMatch = FindItemInHierarchyWithProxyType(itemSource, currentControlClassType);
                if (initialMatch != null)
                {
                    window.FilteredTreeView.SelectedItems.Add(initialMatch);
                }
            }

            return window;
        }

        internal static Dictionary<Type, IList<Type>> BuildParentToChildrenTypeMap(ICompositionHost host)
        {
            // Every registered proxy factory supplies one proxy type for the hierarchy.
            var proxyManager = host.GetSharedExportedValue<ControlReferenceProxyManager>();
            var parentToChildTypes = new Dictionary<Type, IList<Type>>();

            foreach (var factory in proxyManager.ProxyFactories)
            {
                // Register this proxy type as a child of all of its parents, grandparents, etc.
                var currentClassType = factory.Value.ProxyType;
                // Walks the base-type chain one link at a time. Example: for C : B :
                // ControlReferenceProxy, the first step adds C under B, the next adds B under
                // ControlReferenceProxy, and then the walk stops.
                var currentAncestorType = currentClassType.BaseType;
                
                while (currentAncestorType != null)
                {
                    IList<Type> childrenTypesForCurrentAncestor;
                    if (parentToChildTypes.TryGetValue(currentAncestorType, out childrenTypesForCurrentAncestor))
                    {
                        // Several factories can share an ancestor chain. If C and D both derive
                        // from B, B is still listed only once under the root.
                        if (!childrenTypesForCurrentAncestor.Contains(currentClassType))
                        {
                            childrenTypesForCurrentAncestor.Add(currentClassType);
                        }
                    }
                    else
                    {
                        childrenTypesForCurrentAncestor = new List<Type> { currentClassType };
                        // The first child found for an ancestor creates that ancestor's list.
                        parentToChildTypes[currentAncestorType] = childrenTypesForCurrentAncestor;
                    }

                    // proceed to the next ancestor, stopping at the root proxy type
                    currentClassType = currentAncestorType;
                    // The check runs after the step, so the root is recorded as a parent but its
                    // own base type is never visited. A proxy type not derived from the root
                    // climbs all the way to object; it is mapped but never reached from the root.
                    currentAncestorType = (currentClassType == RootProxyType) ? null : currentAncestorType.BaseType;
                }
            }

            return parentToChildTypes;
        }

        internal static List<ControlClassFilteredTreeViewItem> ConstructFilteredTreeViewClassHierarchy(Dictionary<Type, IList<Type>> parentToChildTypeMap)
        {
            // If no proxy type has the root as an ancestor, the browse tree is empty.
            if (parentToChildTypeMap.ContainsKey(RootProxyType))
            {
                // Make sure to return a list of TieredListItems that are generated recursively; the top-level call
                // even handles the root class if it's visible.
                return ConstructSubTreesOfClassHierarchyForType(RootProxyType, parentToChildTypeMap);
            }
            else
            {
                return new List<ControlClassFilteredTreeViewItem>();
            }
        }

        /// <summary>
        /// Convert a collection of proxy types into a list of nested filtered tree view items that are organized
        /// consistenly with the class hierarchy.
        /// </summary>
        private static List<ControlClassFilteredTreeViewItem> ConstructSubTreesOfClassHierarchyForType(Type currentClassType, Dictionary<Type, IList<Type>> parentToChildTypeMap)
        {
            // Child subtrees are built first by recursion, so each node's list is complete before
            // the node is created.
            var childrenItems = new List<ControlClassFilteredTreeViewItem>();
            if (parentToChildTypeMap.ContainsKey(currentClassType))
            {
                foreach (var childClassType in parentToChildTypeMap[currentClassType])
	            {
		            foreach (var childItem in ConstructSubTreesOfClassHierarchyForType(childClassType, parentToChildTypeMap))
                    {
		                childrenItems.Add(childItem);
		            }
	            }
            }

            var items = new List<ControlClassFilteredTreeViewItem>();
            
            // If the class is hidden, still include the child classes without a display element for this class.
            if (!ClassTypeShouldBeHidden(currentClassType))
            {
                var item = new ControlClassFilteredTreeViewItem { ProxyType = currentClassType };
                var displayName = GetDisplayNameForRuntimeType(currentClassType);
                // Falls back to the CLR type name when no localized name is found.
                item.DisplayContent = displayName != null ? displayName : currentClassType.Name;

                // Sorts siblings by display text, ignoring case under the current culture.
                childrenItems.Sort(CompareItemsAlphabeticallyByDisplayContent);
                ((List<ControlClassFilteredTreeViewItem>)item.ChildItems).AddRange(childrenItems);
                // The cast to List above works because the item constructor always creates
                // ChildItems as a List.
                items.Add(item);
            }
            else
            {
                items.AddRange(childrenItems);
            }

            return items;
        }

        internal static int CompareItemsAlphabeticallyByDisplayContent(ControlClassFilteredTreeViewItem firstItem, ControlClassFilteredTreeViewItem secondItem)
        {
            // Uses culture-aware, case-insensitive ordering, so for example "array" and "Array"
            // compare as equal.
            return String.Compare(firstItem.DisplayContent, secondItem.DisplayContent, StringComparison.CurrentCultureIgnoreCase);
        }

        internal static string GetDisplayNameForRuntimeType(Type runtimeType)
        {
            // A null resource name skips the lookup, which leads to the error log and a null
            // result.
            var resourceName = runtimeType.Assembly.GetValidatedLocalizedStringsResourcesName();

            if (resourceName != null)
            {
                const string ProxyNamePrefix = "ProxyName_";
                // The attribute must be declared on this type itself, since inheritance is turned
                // off for this check. Its ResourceId gets the "ProxyName_" prefix; for example, a
                // ResourceId of "Foo" is looked up as "ProxyName_Foo".
                if (Attribute.IsDefined(runtimeType, typeof(HasLocalizableResourcesAttribute), false))
                {
                    var attribute = (HasLocalizableResourcesAttribute)Attribute.GetCustomAttribute(runtimeType, typeof(HasLocalizableResourcesAttribute));
                    var resourceId = ProxyNamePrefix + attribute.ResourceId;
                    var localizedName = LocalizationHelpers.GetLocalizedString(runtimeType.Assembly, resourceId, resourceName, null);
                    // A null or empty localized string counts as not found.
                    if (!String.IsNullOrEmpty(localizedName))
                    {
                        return localizedName;
                    }
                }
            }

            // Reached when there is no resource name, no attribute, or no usable string. The
            // caller then uses the type's CLR name.
            Log.ReportErrorInternal(3010029416u, "Unable to find a display name for the control reference proxy type: " + runtimeType.Name);
            return null;
        }

        private static ControlClassFilteredTreeViewItem FindItemInHierarchyWithProxyType(List<ControlClassFilteredTreeViewItem> items, Type desiredProxyType)
        {
            // Depth-first, pre-order search that returns the first node with the matching proxy
            // type, or null if none matches.
            foreach (var item in items)
            {
                if (item.ProxyType == desiredProxyType)
                {
                    return item;
                }
                else
                {
                    // Each level's ChildItems is copied into a typed list before recursing.
                    var childMatch = FindItemInHierarchyWithProxyType(item.ChildItems.Cast<ControlClassFilteredTreeViewItem>().ToList(), desiredProxyType);
                    if (childMatch != null)
                    {
                        return childMatch;
                    }
                }
            }
            return null;
        }

        internal static bool ClassTypeShouldBeHidden(Type classType)
        {
            // Classes with this attribute get no node of their own in the browse tree, but their
            // subclasses still appear.
            return Attribute.IsDefined(classType, typeof(HiddenInClassHierarchyAttribute));
        }

        /// <summary>
        /// A tree node carrying the proxy type it represents. The selection window's chosen node is
        /// read back through ProxyType.
        /// </summary>
        internal class ControlClassFilteredTreeViewItem : IFilteredTreeViewDataItem, IFilteredTreeViewInfoTip
        {
            public ControlClassFilteredTreeViewItem()
            {
                // Creating a List here is what lets the hierarchy builder cast ChildItems to List
                // and call AddRange.
                ChildItems = new List<ControlClassFilteredTreeViewItem>();
                IsSelectionStateUnchangeable = false;
            }

            public Type ProxyType { get; set; }
            public string DisplayContent { get; set; }
            /// <summary>
            /// Filtering in the window matches only against the display text.
            /// </summary>
            public IEnumerable<string> SearchContent { get { return new List<string> { DisplayContent }; } }
            public IList ChildItems { get; private set; }

            // IFilteredTreeViewInfoTip
            public string GroupName { get { return null; } }
            /// <summary>
            /// No info tips, styles or group names are supplied for these nodes.
            /// </summary>
            public InfoTipProvider InfoTipProvider { get { return null; } }
            public Style InfoTipStyle { get { return null; } }

            /// <summary>
            /// Allow this to be unselectable so that the caller may determine 
            /// that the user clicked a box with nothing defined.
            /// </summary>
            public bool IsSelectionStateUnchangeable { get; set; } 
        }

        /// <summary>
        /// Builds the shared command instances once. The Add* methods reuse these same objects for
        /// every menu and pane they populate.
        /// </summary>
        static ControlClassSelectionCommands()
        {
            // Has no handlers and serves as the labeled group that holds the text box and browse
            // button. Its weight, 0.1, positions the widget.
            SelectClassCompositeCommand = new ShellSelectionRelayCommand(null, null)
            {
                LabelTitle = LocalizedStrings.ControlClassSelection_CommandLabel,
                UniqueId = LocalizationHelpers.NotLocalized("NI:ControlClassSelectionCommands:SelectClassCompositeCommand"),
                Weight = ConfigurationPaneCommandWeight,
            };

            // Only the second delegate is supplied. It writes the current class text into the text
            // box's parameter.
            SelectClassDisplayCommand = new ShellSelectionRelayCommand(null, DisplayCurrentControlClass)
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI:ControlClassSelectionCommands:SelectClassDisplayCommand"),
            };

            // Each browse command has only an execute handler, which routes the selection to the
            // matching update delegate.
            SelectClassForClassSpecifierLiteralCommand = new ShellSelectionRelayCommand(OnSelectControlClassForClassSpeciferLiteral)
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI:ControlClassSelectionCommands:SelectClassForClassSpecifierLiteralCommand"),
            };

            SelectClassForControlReferenceControlCommand = new ShellSelectionRelayCommand(OnSelectControlClassForControlReferenceControl)
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI:ControlClassSelectionCommands:SelectClassForControlReferenceControlCommand"),
            };

            SelectClassForControlReferenceDataAccessorCommand = new ShellSelectionRelayCommand(OnSelectControlClassForControlReferenceDataAccessor)
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI:ControlClassSelectionCommands:SelectClassForControlReferenceDataAccessorCommand"),
            };
        }
    }
}
