using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using System.Windows.Media;
using NationalInstruments.DataTypes;
using System.Collections.Specialized;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Builds a path selection menu for a property item terminal.
    /// </summary>
    public class PropertyPathSelectionMenuBuilder
    {
        /// <summary>
        /// Initializes a new instance of the PropertyPathSelectionMenuBuilder class.
        /// </summary>
        /// <param name="propertyItemTerminalViewModel">The view model of the property item terminal.</param>
        public PropertyPathSelectionMenuBuilder(PropertyItemTerminalViewModel propertyItemTerminalViewModel)
        {
            _propertyItemTerminalViewModel = propertyItemTerminalViewModel;
        }

        /// <summary>
        /// Retrieves the menu commands for the property item terminal view model.
        /// </summary>
        /// <param name="property">The property item terminal view model.</param>
        /// <returns>The menu commands.</returns>
        public static IEnumerable<NationalInstruments.Core.ICommandEx> GetCommands(PropertyItemTerminalViewModel property)
        {
            PropertyPathSelectionMenuBuilder providerInclusionMenuBuilder = new PropertyPathSelectionMenuBuilder(property);
            return providerInclusionMenuBuilder.Build();
        }

        /// <summary>
        /// Retrieves the PropertyPath from a menu command.
        /// </summary>
        /// <param name="command">The menu command.</param>
        /// <returns>The property path.</returns>
        public static PropertyPath GetCommandPropertyPath(ICommandEx command)
        {
            // Each failed step returns an empty path rather than null, so callers can always
            // enumerate the result.
            ShellCommandInstance shellCommand = command as ShellCommandInstance;
            if (shellCommand == null)
            {
                return new PropertyPath();
            }

            BaseCommandParameter baseCommandParameter = shellCommand.CommandParameter as BaseCommandParameter;
            if (baseCommandParameter == null)
            {
                return new PropertyPath();
            }

            PropertyPathChangeRequest request = baseCommandParameter.Parameter as PropertyPathChangeRequest;
            if (request == null)
            {
                return new PropertyPath();
            }

            // Non-leaf items carry a request with a null path, which also maps to an empty path
            // here.
            return request.PropertyPath ?? new PropertyPath();
        }

        #region Private Fields

        /// <summary>
        /// One shared static command serves every menu item; the per-item data travels in the
        /// command parameter.
        /// </summary>
        private static readonly ICommandEx _changePathCommand = new NationalInstruments.Controls.Shell.ShellRelayCommand(
            HandleChangeRequest, HandleCanChangeRequest);
        private readonly PropertyItemTerminalViewModel _propertyItemTerminalViewModel;

        #endregion

        #region Public Constants

        /// <summary>
        /// The Weight of the property path menu item.
        /// </summary>
        public const double PathMenuItemWeight = 1.0;
        #endregion

        #region Private Methods

        private NationalInstruments.SourceModel.ITypeAssetProvider GetTypeAssetProvider(ValriTor type)
        {
            StockDiagramUIResources stockDiagramUIResources = _propertyItemTerminalViewModel.Host.GetSharedExportedValue<StockDiagramUIResources>();
            return stockDiagramUIResources.GetTypeAssets(_propertyItemTerminalViewModel, type);
        }

        private PropertyItem TerminalProperty
        {
            get
            {
                // OrInvalidProperty keeps later Path reads from failing when the terminal has no
                // property.
                return _propertyItemTerminalViewModel.Terminal.Property.OrInvalidProperty();
            }
        }

        /// <summary>
        /// This private class is used to build the set of menu items.
        /// </summary>
        private class MenuItem
        {
            /// <summary>
            /// Gets or sets the property path that this menu item represents.
            /// </summary>
            internal PropertyPath PropertyPath { get; set; }
                        
            /// <summary>
            /// Initializes a new instance of the MenuItem class with the specified header.
            /// </summary>
            /// <param name="header">The header.</param>
            public MenuItem(string header)
            {
                MenuHeader = header;
                // OrderedDictionary keeps insertion order, so menu items appear in the order the
                // properties were visited, and its indexer returns null for a missing key.
                Submenu = new OrderedDictionary();
            }

            /// <summary>
            /// Gets the header of the menu item.
            /// </summary>
            public string MenuHeader { get; private set; }

            /// <summary>
            /// Gets or sets a value indicating whether the item is checked.
            /// </summary>
            public bool IsChecked { get; set; }

            /// <summary>
            /// This instance should be either:
            ///  1. The instance for the filter that should be enabled if the item is selected by the user (for
            ///     items at the top level of this path selection menu).
            ///  2. The instance for the filter that should be enabled if an item is selected along this path (for submenus).
            /// </summary>
            public PropertyNodeInstance Instance { get; set; }
            
            /// <summary>
            /// Gets the submenu of this menu item.
            /// </summary>
            public OrderedDictionary Submenu { get; private set; }
        }

        /// <summary>
        /// Builds the property inclusion menu.
        /// </summary>
        /// <returns>An enumerable collection of commands</returns>
        private IEnumerable<ICommandEx> Build()
        {
            // The root has an empty path and is checked, so every top-level item whose first path
            // element matches the terminal's property can be auto-checked.
            MenuItem rootMenuItem 
                = new MenuItem(string.Empty)
                {
                    Instance = _propertyItemTerminalViewModel.PropertyNode.Instance,
                    PropertyPath = new PropertyPath(Enumerable.Empty<PropertyPathElement>()),
                    IsChecked = true,
                };

            PopulateDisplayHierarchy(rootMenuItem);

            List<ICommandEx> commands = new List<ICommandEx>();
            // The root itself gets no command; only its children become top-level menu entries.
            foreach (MenuItem topLevel in rootMenuItem.Submenu.Values)
            {
                InstantiateCommands(MenuPathCommands.RootMenu, topLevel, commands);
            }

            return commands;
        }

        /// <summary>
        /// Populates the display hierarchy.
        /// </summary>
        /// <param name="root">The root.</param>
        private void PopulateDisplayHierarchy(MenuItem root)
        {
            Stack<MenuItem> path = new Stack<MenuItem>();
            path.Push(root);

            // Dotted support is decided once from the root type; nested levels are only entered
            // when it is true.
            bool supportsDottedProperties =
                PropertyNodeSemanticAnalysis.DoesCompilerSupportDottedPropertiesForType(root.Instance.Type);
            PopulateDisplayHierarchyCore(path, supportsDottedProperties);
        }

        /// <summary>
        /// Builds a hierarchical help-string-keyed dictionary of the entire type definition path.
        /// </summary>
        /// <param name="path">Root MenuItem path, the selected menu item</param>
        /// <param name="supportsDottedProperties">Indicates whether the path permits Dotted Properties</param>
        private void PopulateDisplayHierarchyCore(Stack<MenuItem> path, bool supportsDottedProperties)
        {
            MenuItem currentParent = path.Peek();

            // Now iterate over the properties, inspecting each to see if it needs to be added to the submenu.
            var properties = PropertyNodeSemanticAnalysis.GetProperties(currentParent.Instance).Where(p => p.Options.IsVisible());
            foreach (PropertyItem propertyItem in properties)
            {
                // Sub-fields are gathered right after each item is added, so the Instance used for
                // the recursion is already set.
                MenuItem distalChild = AddToDisplayHierarchy(currentParent, propertyItem);
                
                // Iterate over the sub-fields
                if (supportsDottedProperties && ShouldPopulateSubmenu(path, distalChild))
                {
                    // The stack holds the chain from root to the current item so
                    // ShouldPopulateSubmenu can see every ancestor type.
                    path.Push(distalChild);
                    PopulateDisplayHierarchyCore(path, true);
                    path.Pop();
                }
            }
        }

        /// <summary>
        /// Determines whether the menu item supports a submenu.
        /// </summary>
        /// <param name="path">The path from root to the provided menu item in the hierarchy.  If the menu item 
        /// is a root, path will contain only the menu item.</param>
        /// <param name="item">The item.</param>
        /// <returns>Whether the item supports a submenu.</returns>
        private bool ShouldPopulateSubmenu(IEnumerable<MenuItem> path, MenuItem item)
        {
            // Recurse only into types that allow dotted properties, have at most one filter, and
            // whose filter has no sub-item kind, so the submenu stays unambiguous.
            if (PropertyNodeSemanticAnalysis.DoesCompilerSupportDottedPropertiesForType(item.Instance.Type)
                && EnumerableHelper.HasFewerThanOrExactly(item.Instance.FilterProvider.GetTypeBehavior(item.Instance.Type).GetFilters(item.Instance.Type, false), 1)
                && item.Instance.FilterProvider.GetFilter(item.Instance.Type).SubItemKind == null)
            {
                // Also screen out possible recursive loops - only recurse if the type has never occurred in the path previously.
                return !path.Any(mi => mi.Instance.Type.EqualsWithoutModifiers(item.Instance.Type));
            }

            return false;
        }

        /// <summary>
        /// Transforms one of the PropertyNode's TypeInformationHolders into a new copy reflecting the filter and input field that would need to be selected
        /// to show the type in the output.
        /// </summary>
        /// <param name="instance">Current <see cref="PropertyNodeInstance"/></param>
        /// <param name="field">Type representing <see cref="PropertyNodeInstance"/> to instantiate</param>
        /// <returns>Instantiated <see cref="PropertyNodeInstance"/></returns>
        private PropertyNodeInstance TraverseIntoField(PropertyNodeInstance instance, ValriTor field)
        {
            ValriTor fieldType = field.GetDataType();
            IPropertyNodeFilter fieldFilter = instance.FilterProvider.TypeBehaviorProvider.GetTypeBehavior(fieldType).GetDefaultFilter(fieldType);
            // A null default filter is asserted but not guarded; the next line would then throw on
            // fieldFilter.Identifier.
            Log.Assert((uint)0xA6C83813, fieldFilter != null, "The default IPropertyNodeFilter should not be null!");
            // The copy keeps the calling scope, mode and source info, changing only the type and
            // filter.
            return new PropertyNodeInstance(fieldType, instance.CallingScopeDeclaringType, instance.CallingScopeName, instance.FilterProvider.CreateCopyForNewInstance(fieldFilter.Identifier), instance.Mode, instance.SourceModelInfo);
        }

        /// <summary>
        /// Synthesizes the display hierarchy reference for the <paramref name="propertyItem"/> and inserts
        /// the property node instance along the way.
        /// </summary>
        /// <param name="parent">The item for the type containing the node that "propertyItem" selects.</param>
        /// <param name="propertyItem">The property that the parent is to be added to the submenu of.</param>
        /// <returns>The MenuItem within the overall hierarchy representing this item.</returns>
        private MenuItem AddToDisplayHierarchy(MenuItem parent, PropertyItem propertyItem)
        {
            // if the parent is currently checked there's another property path item longer than this one
            // then we can see if it's a prefix of this menu item so that we can potentially
            // auto-check this menu item.
            bool isPreviouslySelected = parent.IsChecked
                                        && parent.PropertyPath.Count < TerminalProperty.Path.Count
                                        && TerminalProperty.Path[parent.PropertyPath.Count]
                                            .Equals(propertyItem.Path.First());

            // Get the display hierarchy
            var fieldDoc = GetTypeAssetProvider(propertyItem.Path.First().DeclaringType).GetFieldDocumentation(propertyItem.Path.MemberDisplayNames, FieldNameFormat.Format);
            var hierarchy =
                // If the path is composed of a filter identifier, the type definition path beneath a filter and a member path leading into a field, elide the head of the type definition path.
                fieldDoc.FirstElementInDisplayHierarchyCouldBeFilter
                && !string.IsNullOrEmpty(parent.Instance.FilterProvider.FilterIdentifier)
                && propertyItem.Path.MemberNames.First().StartsWith(parent.Instance.FilterProvider.FilterIdentifier, StringComparison.Ordinal)
                && fieldDoc.DisplayHierarchy.Count() > 1
                    ? fieldDoc.DisplayHierarchy.Skip(1)
                    : fieldDoc.DisplayHierarchy;
            
            var hierarchyEnumerator = hierarchy.GetEnumerator();
            MenuItem current = parent;
            // The enumerator is advanced one step ahead so the loop knows whether the current
            // element is the last one.
            for (bool moveNext = hierarchyEnumerator.MoveNext(); moveNext; )
            {
                var element = hierarchyEnumerator.Current;
                moveNext = hierarchyEnumerator.MoveNext();
                // Intermediate levels are keyed by their display text; the last level is keyed by
                // the member display name, so distinct members sharing a label stay separate
                // entries.
                string elementDisplayHash = moveNext
                    ? element
                    : propertyItem.Path.First().MemberDisplayName;
                // Existing entries are reused, so properties sharing a display prefix merge into
                // one submenu.
                var child = (MenuItem)current.Submenu[elementDisplayHash];
                if (child == null)
                {
                    var propertyPathTypeAssetProvider = TypeAssetProviderHelperMethods.GetTypeAssetProviderForPath(propertyItem.Path, _propertyItemTerminalViewModel.Terminal.Host, _propertyItemTerminalViewModel.Terminal);
                    if (propertyPathTypeAssetProvider != null)
                    {
                        var menuDoc = propertyPathTypeAssetProvider.GetFieldDocumentation(EnumerableHelper.ToEnumerable(element), _propertyItemTerminalViewModel.Terminal.PropertyNode.NameFormat);
                        // A documented name replaces the raw element text in the header only; the
                        // dictionary key stays unchanged.
                        if (!string.IsNullOrEmpty(menuDoc.Documentation.Name))
                        {
                            element = menuDoc.Documentation.Name;
                        }    
                    }
                    child = new MenuItem(element);
                    current.Submenu[elementDisplayHash] = child;
                }

                // Every level along the way is checked, so the whole branch to the selected
                // property shows as checked.
                if (isPreviouslySelected)
                {
                    child.IsChecked = true;
                }
                current = child;
            }

            // Only the final, most nested item receives the instance and the full path;
            // intermediate items keep null for both.
            current.Instance = TraverseIntoField(parent.Instance, propertyItem.GetMember(parent.Instance.CallingScopeDeclaringType));
            // The path is the parent's path extended by this property's path, so nested items
            // carry the whole dotted path.
            current.PropertyPath = new PropertyPath(parent.PropertyPath.Concat(propertyItem.Path));

            return current;
        }
        
        /// <summary>
        /// Transform into a list {@code commands} of where commands are decorated with the appropriate data from {@code item} and {@code item}'s subMenu.
        /// </summary>
        /// <param name="parent">The <see cref="ICommandEx"/> to mark as parent</param>
        /// <param name="item">Raw menu item data</param>
        /// <param name="commands">List of transformed commands</param>
        private void InstantiateCommands(ICommandEx parent, MenuItem item, IList<ICommandEx> commands)
        {
            ShellCommandInstance command = new ShellCommandInstance
            {
                LabelTitle = item.MenuHeader,
                RecognizesAccessKeys = false,
                Weight = PathMenuItemWeight,
                PopupMenuParent = parent,
                Command = _changePathCommand,
            };
            commands.Add(command);
            // A leaf always has a full path and instance, since intermediate items always gain a
            // submenu entry.
            if (item.Submenu.IsEmpty())
            {
                // If this is a leaf node, selecting it changes the terminal to this property path.
                command.SmallImageSource = GetSmallTypeImage(item.PropertyPath);
                command.CommandParameter = new BaseCommandParameter(_changePathCommand)
                {
                    Parameter = new PropertyPathChangeRequest(_propertyItemTerminalViewModel, item.PropertyPath, item.IsChecked)
                };
                return;
            }

            // If this node is a non-leaf node, then clicking on it merely toggles its collapsing/expanding;
            // Therefore, blank command parameter.
            command.CommandParameter = new BaseCommandParameter(_changePathCommand)
            {
                Parameter = new PropertyPathChangeRequest(null, null, item.IsChecked),
            };

            // A non-leaf that is itself a selectable property gets a first child entry to select
            // it, followed by a separator before its nested items.
            if (item.PropertyPath != null && item.PropertyPath.Any())
            {
                // Add another command for including this node. Sadly we need a unique command object in order for
                // CommandBar to work properly, so we have to now call GetSmallTypeImage a second time.
                commands.Add(new ShellCommandInstance
                {
                    LabelTitle = item.MenuHeader,
                    RecognizesAccessKeys = false,
                    Weight = PathMenuItemWeight,
                    SmallImageSource = GetSmallTypeImage(item.PropertyPath),
                    PopupMenuParent = command,
                    Command = _changePathCommand,
                    CommandParameter = new BaseCommandParameter(_changePathCommand)
                    {
                        Parameter = new PropertyPathChangeRequest(_propertyItemTerminalViewModel, item.PropertyPath, item.IsChecked && item.PropertyPath.Count == TerminalProperty.Path.Count)
                    }
                });
                commands.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem, null)
                {
                    Weight = PathMenuItemWeight,
                    PopupMenuParent = command,
                });
            }

            foreach (DictionaryEntry subMenuEntry in item.Submenu)
            {
                // Call recursively to create entries for all of the sub-menu items.
                InstantiateCommands(command, (MenuItem)subMenuEntry.Value, commands);
            }
        }

        /// <summary>
        /// Gets an icon for the bindable property of the node along the specified menu path.
        /// </summary>
        /// <param name="propertyPath">The message property backing this logical specification.</param>
        /// <returns>An icon for the node in question.</returns>
        private PlatformImage GetSmallTypeImage(PropertyPath propertyPath)
        {
            // An empty path has no member to show, so no image is returned.
            if (!propertyPath.Any())
            {
                return PlatformImage.NullImage;
            }

            ValriTor type = PropertyNodeSemanticAnalysis.GetMember(propertyPath.Last(), _propertyItemTerminalViewModel.Terminal.OwnerDeclaringType);
            // An unset member type falls back to the empty image.
            if (!type.IsUnset())
            {
                ValriTor datatype = type.GetDataType();
                NineGridData glyph = GetTypeAssetProvider(datatype).GetDialogGlyph(datatype);
                return new PlatformImage(RenderData.NineGridToImage(glyph, glyph.ImageSize));
            }
            return PlatformImage.NullImage;
        }

        #endregion

        #region Command Handling

        private static void HandleChangeRequest(ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            PropertyPathSelectionMenuBuilder.PropertyPathChangeRequest request = parameter.QueryService<PropertyPathSelectionMenuBuilder.PropertyPathChangeRequest>().FirstOrDefault();
            if (request != null)
            {
                // A request with a null path does nothing, so non-leaf clicks only open their
                // submenu.
                request.Execute();
            }
        }

        private static bool HandleCanChangeRequest(ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            PropertyPathSelectionMenuBuilder.PropertyPathChangeRequest request = parameter.QueryService<PropertyPathSelectionMenuBuilder.PropertyPathChangeRequest>().FirstOrDefault();
            
            if (request != null)
            {
                // The checkmark is set during CanExecute; the command is always enabled.
                CheckableCommandParameter.SetChecked(parameter, request.IsChecked);
            }
            return true;
        }


        /// <summary>
        /// Encapsulates information about determining the correct path selection submenu.
        /// </summary>
        private sealed class PropertyPathChangeRequest
        {
            private PropertyItemTerminalViewModel TerminalViewModel { get; set; }
            private PropertyItem OriginalProperty
            {
                get
                {
                    return this.TerminalViewModel.Terminal.Property.OrInvalidProperty();
                }
            }
            public PropertyPath PropertyPath { get; private set; }

            public void Execute()
            {
                if (this.PropertyPath != null)
                {
                    // Setting the same path again is skipped so no needless change is made to the
                    // model.
                    if (!this.OriginalProperty.Path.Equals(this.PropertyPath))
                    {
                        this.TerminalViewModel.SetProperty(new NationalInstruments.Dfir.PropertyItem(this.PropertyPath));
                    }
                }
            }
            public bool IsChecked { get; private set; }
            public PropertyPathChangeRequest(PropertyItemTerminalViewModel terminalViewModel, PropertyPath propertyPath, bool isChecked)
            {
                this.TerminalViewModel = terminalViewModel;
                this.PropertyPath = propertyPath;
                this.IsChecked = isChecked;
            }
        }
        #endregion
    }
}
