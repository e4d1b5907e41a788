using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelRuntime;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Common;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
	public static class ControlClassSelectionCommands
	{
		#region Private Static Fields
		/// <summary>
		/// The weight of the commands shown in the context menu when right-clicking
		/// control reference wires and data accessors. Weight value must be in the range [0, 1].
		/// </summary>
		private static readonly double ContextMenuCommandWeight = 0.05;

		/// <summary>
		/// The weight of the commands shown in the configuration pane when
		/// control reference wires and data accessors are selected. Weight value must be in the range [0, 1].
		/// </summary>
		private static readonly double ConfigurationPaneCommandWeight = 0.1;

		/// <summary>
		/// The weight of the command that displays a message when the selection
		/// contains non-strict control class elements. Weight value must be in the range [0, 1].
		/// </summary>
		private static readonly double DisplayNonStrictTypeMessageCommandWeight = 0.11;

		/// <summary>
		/// The type corresponding to the root node of the control class hierarchy;
		/// proxy classes that are strict types will be descendants of this type.
		/// </summary>
		private static readonly Type RootProxyType = typeof(ControlReferenceProxy);

		/// <summary>
		/// A composite command that lets the user select the expected class for 
		/// elements such as control references wires and data accessors.
		/// </summary>
		private static readonly ICommandEx SelectClassCompositeCommand = new ShellSelectionRelayCommand(null, null)
			{
				LabelTitle = LocalizedStrings.ControlClassSelection_CommandLabel,
				UniqueId = "NI:ControlClassSelectionCommands:SelectClassCompositeCommand",
				Weight = ConfigurationPaneCommandWeight
			};

		/// <summary>
		/// A read-only textbox that displays the selected class name.
		/// </summary>
		private static readonly ICommandEx SelectClassDisplayCommand = new ShellSelectionRelayCommand(null, DisplayCurrentControlClass)
			{
				UniqueId = "NI:ControlClassSelectionCommands:SelectClassDisplayCommand",
			};

        /// <summary>
        /// A static text box that displays a message when the selection contains
        /// non-strict control class elements.
        /// </summary>
        private static readonly ICommandEx DisplayNonStrictTypeMessageCommand = new ShellSelectionRelayCommand(null, CanDisplayNonStrictTypeMessage)
        {
            UniqueId = "NI:ControlClassSelectionCommands:DisplayNonStrictTypeMessageCommand",
            Weight = DisplayNonStrictTypeMessageCommandWeight
        };

		/// <summary>
		/// A button that displays the class browser to the user and handles the selection of a new class.
		/// </summary>
		private static readonly ICommandEx SelectClassForClassSpecifierLiteralCommand = new ShellSelectionRelayCommand(OnSelectControlClassForClassSpecifierLiteral)
			{
				UniqueId = "NI:ControlClassSelectionCommands:SelectClassForClassSpecifierLiteralCommand"
			};

		/// <summary>
		/// A button that displays the class browser to the user and handles the selection of a new class.
		/// </summary>
		private static readonly ICommandEx SelectClassForControlReferenceControlCommand = new ShellSelectionRelayCommand(OnSelectControlClassForControlReferenceControl)
			{
				UniqueId = "NI:ControlClassSelectionCommands:SelectClassForControlReferenceControlCommand"
			};

		/// <summary>
		/// A button that displays the class browser to the user and handles the selection of a new class.
		/// </summary>
		private static readonly ICommandEx SelectClassForControlReferenceDataAccessorCommand = new ShellSelectionRelayCommand(OnSelectControlClassForControlReferenceDataAccessor)
			{
				UniqueId = "NI:ControlClassSelectionCommands:SelectClassForControlReferenceDataAccessorCommand"
			};
		#endregion

		#region Private Static Properties
		private static Dictionary<Type, IList<Type>> _parentProxyToChildrenMap;
		#endregion

		#region Internal Static Properties
		internal static string GetMultipleClassesSelectedDisplayText => LocalizedStrings.ControlClassSelection_MultipleClassesSelected;
		#endregion

		#region Event Handlers

		public static void AddContextMenuContentForControlReferenceControl(ICommandPresentationContext context)
        {
            // Front panel control content takes precedence; data accessor content is used only
            // when the selection is not all front panel controls.
            if(ShouldAddControlReferenceFrontPanelControlContent(context.Selection))
			    AddContextMenuContentForControlReferenceFrontPanelControl(context);
			else if (ShouldAddControlReferenceDataAccessorContent(context.Selection))
				AddContextMenuContentForControlReferenceDataAccessor(context);
		}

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
			var selectionCommandInstance = new ShellCommandInstance(selectionCommand)
			{
				Weight = ContextMenuCommandWeight,
				LabelTitle = LocalizedStrings.ControlClassSelection_ContextMenuText,
			};
			context.Add(selectionCommandInstance);

			// Separate item is added so this group doesn't run together with other adjacent group commands.
			context.Add(CommandHelpers.SeparatorItem.SetWeight(ContextMenuCommandWeight + 0.01));
		}

        public static void AddConfigurationPaneContentForControlReferenceControl(ICommandPresentationContext context)
        {
            if (ShouldAddControlReferenceFrontPanelControlContent(context.Selection))
                AddConfigurationPaneContentForControlReferenceFrontPanelControl(context);
            else if (ShouldAddControlReferenceDataAccessorContent(context.Selection))
                AddConfigurationPaneContentForControlReferenceDataAccessor(context);
        }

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
			var columnDefinitions = new ColumnDefinition[]
			{
				// The first column contains the class display text and fills as much space as possible so that
				// the ellipsis button is right-aligned.
				new ColumnDefinition() { Width = new GridLength( 1, GridUnitType.Star ) },

				// The second column contains the ellipsis button and tries to be as small as possible to cover
				// only the size of the button.
				new ColumnDefinition() { Width = new GridLength( 0, GridUnitType.Auto ) },
			};
			using (context.AddConfigurationPaneContent())
			{
				// The class map must be built before the pane queries non-strictness or the
				// browser reads _parentProxyToChildrenMap; it is built once and cached for the
				// process. Assumes a non-empty selection with a view.
				var host = context.Selection.FirstOrDefault()!.FindView()!.GetHost();
				EnsureClassesDiscovered(host);

				using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
				{
					using (context.AddGroup(SelectClassCompositeCommand,
						new NColumnLayoutFactory
						{
							NumberOfColumns = columnDefinitions.Length,
							ColumnDefinitions = columnDefinitions,
							ColumnSpacing = 0,
							CreateLabel = true,
						}))
					{
						context.Add(SelectClassDisplayCommand, new TextBoxFactory { CreateLabel = false, IsReadOnly = true });
						context.Add(selectionCommand.SetLabelTitle(LocalizedStrings.ControlClassSelection_ClassBrowserButtonTooltip), EllipsisButtonFactory.ForConfigurationPane);
					}

					context.Add(DisplayNonStrictTypeMessageCommand, new StaticTextFactory { CreateLabel = false, Text = LocalizedStrings.ControlClassSelection_NonStrictClassesSelected });

					// Separate item is added so this group doesn't run together with other adjacent group commands.
					context.Add(CommandHelpers.SeparatorItem.SetWeight(DisplayNonStrictTypeMessageCommandWeight + 0.01));
				}
			}
		}
        #endregion

        #region Helper Methods
        /// <summary>
        /// Checks if all the selected items are front panel control reference controls and if the
        /// control reference control class attribute can be edited. If not, the context menu
        /// and configuration pane command will not be added.
        /// </summary>
        /// <param name="selection"></param>
        /// <returns></returns>
        internal static bool ShouldAddControlReferenceFrontPanelControlContent(IEnumerable<IViewModel> selection)
        {
            if (selection.Any() && selection.All(selectedItem => IsControlReferenceControl(selectedItem)))
            {
                // Ensure that the control reference control class attribute can be edited. If elements
                // are connected to a typedef, editing the class type would detach the element,
                // which we do not want.
                return !ContainsElementConnectedToTypeDefinition(selection);
            }
            return false;
        }

        private static bool IsControlReferenceControl(IViewModel viewModel)
        {
            var controlModel = viewModel.Model;
            return controlModel is Controls.SourceModel.OpaqueRefnumModel opaqueRefnumModel &&
                    opaqueRefnumModel.RepresentationType.IsRuntimeTypeAssignableTo(RootProxyType);
        }

		/// <summary>
        /// Checks if all the selected items have control reference data items bound to them and
        /// if the control reference data accessor class attribute can be edited. If not, the context menu
        /// and configuration pane command will not be added.
        /// </summary>
        /// <param name="selection"></param>
        /// <returns></returns>
        internal static bool ShouldAddControlReferenceDataAccessorContent(IEnumerable<IViewModel> selection)
		{
			if (selection.Any() && selection.All(selectedItem => IsControlReferenceDataAccessor(selectedItem)))
			{
				// Ensure that the control reference control class attribute can be edited. If elements are connected to a typedef,
				// editing the class type would detach the element, which we do not want.
				if (!ContainsElementConnectedToTypeDefinition(selection) && !ContainsDataAccessorWithArrayElementConnectedToTypeDefinition(selection))
					return true;
			}
			return false;
		}

        private static bool IsControlReferenceDataAccessor(IViewModel viewModel)
        {
            var accessorModel = viewModel.Model;
            return 	accessorModel is DataAccessor dataAccessor &&
					dataAccessor.DataItem != null &&
					dataAccessor.DataItem.DataType.GetElementTypeIfArray().IsRuntimeTypeAssignableTo(RootProxyType);
        }

        private static bool ContainsElementConnectedToTypeDefinition(IEnumerable<IViewModel> selection)
        {
            return selection.Any(selectedItem => selectedItem.Model is Element selectedItemElement && TypeDefinitionHelpers.IsConnectedToTypeDefinition(selectedItemElement));
        }

		private static bool ContainsDataAccessorWithArrayElementConnectedToTypeDefinition(IEnumerable<IViewModel> selection)
		{
			return selection.Any(selectedItem =>
			{
				if (selectedItem.Model is DataAccessor selectedItemDataAccessor)
				{
					if (selectedItemDataAccessor.ItemBindingControlElement is IArrayModel arrayModel)
					{
						return TypeDefinitionHelpers.IsConnectedToTypeDefinition(arrayModel.ArrayElement);
					}
				}
				return false;
			});
		}

		/// <summary>
		/// Returns the string display item for the command box. Is not called unless a 
        /// control reference with a class type or a class specifier literal is selected.
		/// </summary>
		/// <param name="parameter"></param>
		/// <param name="selection"></param>
		/// <param name="host"></param>
		/// <param name="site"></param>
		/// <returns></returns>
		internal static bool DisplayCurrentControlClass(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var textParameter = parameter as TextCommandParameter;

			// Wire view models are excluded because GetCurrentControlClass has no branch for them
			// and would report an error and return Unset.
			var uniqueControlClassTypes = EnumerableHelper.NotOfType<WireViewModel, IViewModel>(selection).GetUniqueControlClassTypes();

			// Unique returns an empty collection if the selection was entirely wire type item
			// view models so this if works for all cases.
			if (uniqueControlClassTypes.Count() == 1)
			{
				var controlValriTor = uniqueControlClassTypes.ElementAt(0);

				var conv = new ControlReferenceValriTorToDisplayNameConverter();
				textParameter.Text = conv.Convert(controlValriTor);
				textParameter.Italicize = false;
			}
			else
			{
				textParameter.Text = GetMultipleClassesSelectedDisplayText;
				textParameter.Italicize = true;
			}
			return true;
		}

        /// <summary>
        /// Determines if the selection contains non-strict control class elements.
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="selection"></param>
        /// <param name="host"></param>
        /// <param name="site"></param>
        /// <returns></returns>
        internal static bool CanDisplayNonStrictTypeMessage(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
			if (AreSelectedControlReferencesNonStrict(selection))
			{
				parameter.Visible = true;
				return true;
			}
			else
			{
				parameter.Visible = false;
				return false;
			}
		}

		private static bool AreSelectedControlReferencesNonStrict(IEnumerable<IViewModel> selection)
		{
			// If the selection contains a class that has any subclasses, it is considered
			// non-strict. Therefore, all we need to do is check if the selection has any entries
			// in the _parentProxyToChildrenMap.
			foreach (var type in EnumerableHelper.NotOfType<WireViewModel, IViewModel>(selection).GetUniqueControlClassTypes())
			{
				// A single type with children makes the whole selection non-strict, so the note
				// shows when any selected class has at least one subclass. An empty
				// selection yields false.
				if (_parentProxyToChildrenMap.ContainsKey(type.ValriTorToRuntimeType()))
				{
					return true;
				}
			}

			return false;
		}

		private static IEnumerable<ValriTor> GetUniqueControlClassTypes(this IEnumerable<IViewModel> selection)
		{
			return selection.Select(selectedItem => GetCurrentControlClass(selectedItem.Model)).Distinct();
		}

		private static ValriTor GetCurrentControlClass(object model)
		{
			// A unified function for getting the current control class for all items in the selection.
			if (model is Controls.SourceModel.OpaqueRefnumModel opaqueRefnumModel)
				return opaqueRefnumModel.RepresentationType;
			else if (model is DataAccessor dataAccessor && dataAccessor.DataItem != null)
				return dataAccessor.DataItem.DataType.GetElementTypeIfArray();
			else if (model is Literal clsSpecModel && clsSpecModel.ModelBehavior is IClassSpecifierBehavior)
				return clsSpecModel.DataType;

			// Reaching here logs an internal error and yields Unset, which counts as its own
			// distinct class in the selection.
			Log.ReportErrorInternal(1828946583, "Unexpected model type of '" + model.GetType() + "' for control class lookup");
            return ValriTor.Unset;
		}

		private static void OnSelectControlClassForClassSpecifierLiteral(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// Filters to literal view models so the cast in
			// UpdateControlClassForClassSpecifierLiteral holds.
			selection = selection.OfType<LiteralViewModel>();

			OnSelectControlClass(selection, host, UpdateControlClassForClassSpecifierLiteral);
		}

		internal static void UpdateControlClassForClassSpecifierLiteral(Element e, ValriTor updatedControlClass)
		{
			((Literal)e).DataType = updatedControlClass;
		}

		private static void OnSelectControlClassForControlReferenceControl(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			OnSelectControlClass(selection, host, UpdateControlClassForControlReferenceControl);
		}

		internal static void UpdateControlClassForControlReferenceControl(Element e, ValriTor updatedControlClass)
		{
			((Controls.SourceModel.OpaqueRefnumModel)e).RepresentationType = updatedControlClass;
		}

		private static void OnSelectControlClassForControlReferenceDataAccessor(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// Filters to data accessor editors so the cast in
			// UpdateControlClassForControlReferenceDataAccessor holds.
			selection = selection.OfType<DataAccessorEditor>();

			OnSelectControlClass(selection, host, UpdateControlClassForControlReferenceDataAccessor);
		}

		internal static void UpdateControlClassForControlReferenceDataAccessor(Element e, ValriTor updatedControlClass)
		{
			var dataItem = ((DataAccessor)e).DataItem;

			// Keeps the array shape of the existing data item: a fixed-size array keeps its rank
			// sizes, otherwise the new element type is wrapped with the same rank. Note the
			// fixed-size test is on the current data type, not on the chosen class.
			if (dataItem.DataType.IsArray())
			{
				dataItem.DataType = dataItem.DataType.IsFixedSizeArray()
					? updatedControlClass.MakeFixedSizeArray(dataItem.DataType.GetRankSizes().ToArray())
					: updatedControlClass.MakeArray(dataItem.DataType.GetRank());
			}
			else
				dataItem.DataType = updatedControlClass;
		}

		private static void OnSelectControlClass(IEnumerable<IViewModel> selection, ICompositionHost host, Action<Element, ValriTor> updateControlClass)
		{
			// Materialized so the dialog and the transaction both enumerate the same items, and
			// the selection is not re-evaluated later.
			selection = selection.ToList();

			// Displays the class browser and gets user selection
			var selectedControlClassValriTor = GetClassSelection(selection, host);

			// Unset means the dialog was cancelled or nothing was chosen; the selection check
			// guards ElementAt(0) below. All updates run in one user transaction so a single undo
			// reverts every selected item.
			if (selectedControlClassValriTor != ValriTor.Unset && selection.Any())
			{
				(selection.ElementAt(0).Model as Element)!.TransactionManager.Transact("Changing class type", TransactionPurpose.User,
					() =>
					{
						foreach (var selectedItem in selection)
						{
							var selectedItemModel = (Element)selectedItem.Model;
							updateControlClass(selectedItemModel, selectedControlClassValriTor);
						}
					});
			}
		}

		private static ValriTor GetClassSelection(IEnumerable<IViewModel> selection, ICompositionHost host)
		{
			EnsureClassesDiscovered(host);
			FilteredTreeViewSelectionWindow chooseClassWindow = ConstructClassBrowserWindow(selection);

			// A modal dialog is used so that the user does not mess
			// with the selection of the diagrams. The selection should remain untouched until they are done.
			var dialogResult = chooseClassWindow.ShowDialog();

			// ShowDialog returns a nullable bool; only an explicit true counts as acceptance.
			if (dialogResult != null && (bool)dialogResult)
			{
				var filteredTreeViewItemsList = chooseClassWindow.FilteredTreeView.SelectedItems;

				if (filteredTreeViewItemsList != null && filteredTreeViewItemsList.Count > 0)
					return GetValriTorFromClassBrowserItem(filteredTreeViewItemsList[0] as ControlClassFilteredTreeViewItem, host);
			}

			// User cancelled or selection is invalid; no-op.
			return ValriTor.Unset;
		}

		private static ValriTor GetValriTorFromClassBrowserItem(ControlClassFilteredTreeViewItem treeViewItem, ICompositionHost host)
        {
			return DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(treeViewItem.ProxyType, DefaultPropertyTypeDescriber.Instance, host);
        }

		internal static void EnsureClassesDiscovered(ICompositionHost host)
		{
			// Built lazily on first use and never rebuilt, so proxies registered afterwards are
			// not seen.
			_parentProxyToChildrenMap ??= BuildParentToChildrenTypeMap(host);
		}

		private static FilteredTreeViewSelectionWindow ConstructClassBrowserWindow(IEnumerable<IViewModel> selection)
		{
			var orderedClassHierarchy = ConstructFilteredTreeViewClassHierarchy(_parentProxyToChildrenMap);

			var chooseClassWindow = new FilteredTreeViewSelectionWindow(orderedClassHierarchy)
			{
				Title = LocalizedStrings.ControlClassSelection_SelectionWindowTitle,

				// AutomationAddon: For accessibility, alt+tab keyboard navigation should not focus this window.
				ShowInTaskbar = false,

				// Make the window easier to use by centering it relative to its owner.
				Owner = Application.Current.Windows.Cast<Window>().FirstOrDefault(window => window.IsActive),
				WindowStartupLocation = WindowStartupLocation.CenterOwner,

				Width = 300,
				Height = 400,
				MinWidth = 250,
				MinHeight = 300,
			};

			// Ensure classes cannot be multi-selected.
			chooseClassWindow.FilteredTreeView.SelectionMode = Controls.Shell.FilteredTreeView.FilteredTreeViewSelectionMode.SelectSingle;

			// We should be able to select a class that is not a leaf, even if its pseudo-abstract.
			chooseClassWindow.FilteredTreeView.OnlyLeavesSelectable = false;

			var uniqueControlClassTypes = selection.GetUniqueControlClassTypes();

			// Unique returns an empty collection if the selection was entirely wire type item
			// view models.
			if (uniqueControlClassTypes.Count() == 1)
			{
				// Highlight the currently selected type in the desired type's expansion.
				var runtimeType = uniqueControlClassTypes.ElementAt(0).ValriTorToRuntimeType();
				// Preselects the current class only when the whole selection shares one class and
				// that class is visible in the tree.
				var itemToSelect = FindItemInHierarchyWithProxyType(orderedClassHierarchy, runtimeType);

				// A hidden or unknown class leaves the tree without a preselected item.
				if (itemToSelect != null)
					chooseClassWindow.FilteredTreeView.SelectedItems.Add(itemToSelect);
			}

			return chooseClassWindow;
		}

		/// <summary>
		/// Retrieves all the classes in the shared control reference proxy manager and maps every entry to its parent in a dictionary.
		/// This is somewhat convoluted in order to view abbreviated hierarchies, e.g. the type stored in the map is
		/// the key is not necessarily the *base* type, it is the parent as determined by the hierarchy attribute.
		/// </summary>
		/// <param name="host"></param>
		/// <returns></returns>
		internal static Dictionary<Type, IList<Type>> BuildParentToChildrenTypeMap(ICompositionHost host)
		{
			// This manager can be used to query that various types are valid and their methods could be useful, e.g. RuntimeTypeToProxyType method.
			var proxyManager = host.GetSharedExportedValue<ControlReferenceProxyManager>();
			var parentToChildrenTypeMap = new Dictionary<Type, IList<Type>>();
			foreach (var proxyFactory in proxyManager.ProxyFactories)
			{
				var derivedClassType = proxyFactory.Value.ProxyType;

				// Below is the logic to map each class type to list of direct descendant class types in the parentToChildTypeMap.
				// This is done by climbing the ladder from the current class type to the root class type while filling in the map.
				// Once current class type reaches the root class type, this loop will stop and move to the next class type from the outer foreach loop.
				for (var ancestorClassType = derivedClassType.BaseType; ancestorClassType != null; ancestorClassType = (derivedClassType == RootProxyType ? null : ancestorClassType.BaseType))
				{
					if (parentToChildrenTypeMap.TryGetValue(ancestorClassType, out var derivedClassTypeList))
					{
						if (!derivedClassTypeList.Contains(derivedClassType))
							derivedClassTypeList.Add(derivedClassType);
					}
					else
					{
						derivedClassTypeList = new List<Type>
						{
							derivedClassType
						};
						parentToChildrenTypeMap[ancestorClassType] = derivedClassTypeList;
					}

					// Within this loop, this field is the current class type in assessment.
					derivedClassType = ancestorClassType;
				}
			}

			return parentToChildrenTypeMap;
		}

		/// <summary>
		/// Takes the Dictionary structure of class type information and produces a datastructure that is alphabetically
		/// ordered and filtered that can be used by consumers of the class browser dialog.
		/// </summary>
		/// <param name="parentToChildTypeMap"></param>
		/// <returns></returns>
		internal static List<ControlClassFilteredTreeViewItem> ConstructFilteredTreeViewClassHierarchy(Dictionary<Type, IList<Type>> parentToChildTypeMap)
		{
			// Without the root key no proxy derives from RootProxyType, so the browser shows an
			// empty tree.
			return parentToChildTypeMap.ContainsKey(RootProxyType) ?
				ConstructSubTreesOfClassHierarchyForType(RootProxyType, parentToChildTypeMap) : new List<ControlClassFilteredTreeViewItem>();
		}

		/// <summary>
		/// Returns a list rather than one node because hidden types are flattened: their children
		/// are lifted into the parent's child list instead of appearing under a hidden node.
		/// Children are sorted only when attached under a visible node.
		/// </summary>
		private static List<ControlClassFilteredTreeViewItem> ConstructSubTreesOfClassHierarchyForType(Type currentClassType,
			Dictionary<Type, IList<Type>> parentToChildTypeMap)
		{
			var childNodesWithDescendants = new List<ControlClassFilteredTreeViewItem>();

			if (parentToChildTypeMap.ContainsKey(currentClassType))
			{
				foreach (var childType in parentToChildTypeMap[currentClassType])
				{
					foreach (var childNode in ConstructSubTreesOfClassHierarchyForType(childType, parentToChildTypeMap))
					{
						childNodesWithDescendants.Add(childNode);
					}
				}
			}

			var childClassNodes = new List<ControlClassFilteredTreeViewItem>();
			if (!ClassTypeShouldBeHidden(currentClassType))
			{
				var childClassNode = new ControlClassFilteredTreeViewItem
				{
					ProxyType = currentClassType,
				};
				var name = GetDisplayNameForRuntimeType(currentClassType);
				childClassNode.DisplayContent = name ?? currentClassType.Name;

				// Sort the childNodesWithDescendants list by display content
				childNodesWithDescendants.Sort(CompareItemsAlphabeticallyByDisplayContent);

				// Add children to branch node
				((List<ControlClassFilteredTreeViewItem>)childClassNode.ChildItems).AddRange(childNodesWithDescendants);

				childClassNodes.Add(childClassNode);
			}
			else
			{
				childClassNodes.AddRange(childNodesWithDescendants);
			}

			return childClassNodes;
		}

		internal static int CompareItemsAlphabeticallyByDisplayContent(ControlClassFilteredTreeViewItem firstItem, ControlClassFilteredTreeViewItem secondItem)
		{
			return string.Compare(firstItem.DisplayContent, secondItem.DisplayContent, StringComparison.CurrentCultureIgnoreCase);
		}

		/// <summary>
		/// This method is largely a duplicate of the VIMRuntime/ControlReferenceValriTorToDisplayNameConverter.cs file's functionality.
		/// It is done here so we don't have to download extra logic for every VI's diagram that is only used by the designer's class browser.
		/// </summary>
		/// <param name="runtimeType"></param>
		/// <returns>The display name for the class. Returns null if no display name is found for the specified runtime type.</returns>
		internal static string? GetDisplayNameForRuntimeType(Type runtimeType)
		{
			if (LocalizationHelpers.GetValidatedLocalizedStringsResourcesName(runtimeType.Assembly, null) is { } resourcesName)
			{
				var resourceIdRoot = @"ProxyName_";

				// The display name comes from a resource keyed "ProxyName_" plus the attribute's
				// resource id; a missing resource, attribute or empty string falls through to the
				// error log and null, and callers then use the type name.
				if (Attribute.IsDefined(runtimeType, typeof(HasLocalizableResourcesAttribute), false))
				{
					var localizableResourcesAttr = (HasLocalizableResourcesAttribute)Attribute.GetCustomAttribute(runtimeType, typeof(HasLocalizableResourcesAttribute));
                    resourceIdRoot += localizableResourcesAttr.ResourceId;

					var resourceId = LocalizationHelpers.GetLocalizedString(runtimeType.Assembly, resourceIdRoot, resourcesName);
					if (!string.IsNullOrEmpty(resourceId))
						return resourceId;
				}
			}

			Log.ReportErrorInternal(3010029416, "Unable to find a display name for the control reference proxy type: " + runtimeType.Name);
			return null;
		}

		private static ControlClassFilteredTreeViewItem? FindItemInHierarchyWithProxyType(List<ControlClassFilteredTreeViewItem> items, Type desiredProxyType)
		{
			foreach (var item in items)
			{
				if (item.ProxyType == desiredProxyType)
					return item;

				var itemInChildren = FindItemInHierarchyWithProxyType((List<ControlClassFilteredTreeViewItem>)item.ChildItems, desiredProxyType);

				if (itemInChildren != null)
					return itemInChildren;
			}

			return null;
		}

		internal static bool ClassTypeShouldBeHidden(Type classType)
		{
			return Attribute.IsDefined(classType, typeof(HiddenInClassHierarchyAttribute));
		}
		#endregion

		#region Filtered Tree View Infrastructure
		internal class ControlClassFilteredTreeViewItem : IFilteredTreeViewDataItem, IFilteredTreeViewInfoTip
		{
			public ControlClassFilteredTreeViewItem()
			{
				ChildItems = new List<ControlClassFilteredTreeViewItem>();

				// All items are selectable by default.
				IsSelectionStateUnchangeable = false;
			}

			public Type? ProxyType { get; set; }

			public string? DisplayContent { get; set; }

			/// <summary>
			/// Searching matches on the display name only.
			/// </summary>
			public IEnumerable<string> SearchContent => new List<string> { DisplayContent! };

			/// <summary>
			/// Exposes the same list instance non-generically, so casts back to List elsewhere rely
			/// on the constructor creating a List.
			/// </summary>
			System.Collections.IList IFilteredTreeViewDataItem.ChildItems => (System.Collections.IList)ChildItems;
			public IList<ControlClassFilteredTreeViewItem> ChildItems { get; private set; }

			public string? GroupName => null;

			// Don't show an info tip--the tree node is too small.
			public InfoTipProvider? InfoTipProvider => null;

			public Style? InfoTipStyle => null;

			public bool IsSelectionStateUnchangeable { get; set; }

			public PlatformImage? Icon => null;
		}
		#endregion
	}
}
