/*
 * Builds the cascading menu of properties a property-node terminal can be switched to. Build turns
 * the visible properties of the node's instance into a tree of MenuItem objects grouped by each
 * field's documented display hierarchy, descending into fields of types that allow dotted
 * properties. Items along the terminal's current property path are marked checked. The tree is
 * then flattened depth-first into one list of ShellCommandInstance objects that express nesting
 * only through PopupMenuParent. Every command shares one static command whose handlers read a
 * PropertyPathChangeRequest from the parameter; a leaf request calls SetProperty on the terminal
 * view model when its path differs from the current one.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.VI.Internal.Help;

namespace NationalInstruments.VI.Design
{
    /// <summary>Builder to create commands for selecting properties on a property node.</summary>
    public class PropertyPathSelectionMenuBuilder
    {
        /// <summary>Weight for path menu items.</summary>
        public const double PathMenuItemWeight = 1.0;
        /// <summary>
        /// Supplies the node instance to enumerate, the current property that decides check marks,
        /// and the target of SetProperty.
        /// </summary>
        private readonly PropertyItemTerminalViewModel _propertyItemTerminalViewModel;

        /// <summary>
        /// One static command is shared by all builders; everything specific to a menu entry
        /// travels in its command parameter.
        /// </summary>
        private static readonly ICommandEx _changePathCommand = new ShellRelayCommand(
            HandleChangeRequest, HandleCanChangeRequest);

        private static void HandleChangeRequest(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // A parameter without a change request makes execution do nothing.
            var changeRequest = parameter.QueryService<PropertyPathChangeRequest>().FirstOrDefault();
            if (changeRequest != null)
                changeRequest.Execute();
        }

        private static bool HandleCanChangeRequest(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var changeRequest = parameter.QueryService<PropertyPathChangeRequest>().FirstOrDefault();
            if (changeRequest != null)
            {
                // Can-execute sets the check mark from the request as a side effect and always
                // reports the command as available.
                CheckableCommandParameter.SetChecked(parameter, changeRequest.IsChecked);
            }

            return true;
        }

        /// <summary>Constructor.</summary>
        /// <param name="propertyItemTerminalViewModel">Terminal view model to use for building the commands.</param>
        public PropertyPathSelectionMenuBuilder(PropertyItemTerminalViewModel propertyItemTerminalViewModel)
        {
            _propertyItemTerminalViewModel = propertyItemTerminalViewModel;
        }

        /// <summary>Gets commands for the specified property.</summary>
        /// <param name="property">Terminal model.</param>
        /// <returns>Commands that can be executed on the property.</returns>
        public static IEnumerable<ICommandEx> GetCommands(PropertyItemTerminalViewModel property)
        {
            var builder = new PropertyPathSelectionMenuBuilder(property);
            return builder.Build();
        }

        /// <summary>Returns the PropertyPath to be used when <paramref name="command"/> is executed.</summary>
        /// <param name="command">Command.</param>
        /// <returns>Property path.</returns>
        public static Dfir.PropertyPath GetCommandPropertyPath(ICommandEx command)
        {
            // Any command not built here, such as a separator, yields an empty path instead of
            // null. A group header built in InstantiateCommands carries a request with a null
            // path, and it also yields an empty path.
            var shellCommand = command as ShellCommandInstance;
            if (shellCommand == null)
                return new Dfir.PropertyPath();

            var parameter = shellCommand.CommandParameter as BaseCommandParameter;
            if (parameter == null)
                return new Dfir.PropertyPath();

            var request = parameter.Parameter as PropertyPathChangeRequest;
            if (request == null)
                return new Dfir.PropertyPath();

            return request.PropertyPath ?? new Dfir.PropertyPath();
        }

        private ITypeAssetProvider GetTypeAssetProvider(ValriTor type)
        {
            var shared = _propertyItemTerminalViewModel.Host.GetSharedExportedValue<StockDiagramUIResources>();
            return shared.GetTypeAssets(_propertyItemTerminalViewModel, type);
        }

        /// <summary>
        /// A node of the display tree. Submenu is an OrderedDictionary so children keep insertion
        /// order, and its key indexer returns null for a missing key, which AddToDisplayHierachy
        /// relies on. Instance and PropertyPath stay null on pure grouping items.
        /// </summary>
        private class MenuItem
        {
            public MenuItem(string header)
            {
                MenuHeader = header;
                Submenu = new OrderedDictionary();
            }

            public string MenuHeader { get; private set; }
            public Dfir.PropertyNodeInstance Instance { get; set; }
            public OrderedDictionary Submenu { get; private set; }
            public Dfir.PropertyPath PropertyPath { get; set; }
            public bool IsChecked { get; set; }
        }

        /// <summary>
        /// Read fresh on each access, so matching uses the terminal's property at the time Build
        /// runs.
        /// </summary>
        private Dfir.PropertyItem TerminalProperty { get { return _propertyItemTerminalViewModel.Terminal.Property.OrInvalidProperty(); } }

        private IEnumerable<ICommandEx> Build()
        {
            // The root starts checked with an empty path, so the first path element can be matched
            // against the top-level properties. The root is never turned into a command itself, so
            // its empty header is not shown.
            var rootMenuItem = new MenuItem(string.Empty)
            {
                Instance = _propertyItemTerminalViewModel.PropertyNode.Instance,
                PropertyPath = new Dfir.PropertyPath(Enumerable.Empty<PropertyPathElement>()),
                IsChecked = true,
            };

            PopulateDisplayHierachy(rootMenuItem);

            var commands = new List<ICommandEx>();
            foreach (var item in rootMenuItem.Submenu.Values)
            {
                InstantiateCommands(MenuPathCommands.RootMenu, (MenuItem)item, commands);
            }

            return commands;
        }

        private void PopulateDisplayHierachy(MenuItem root)
        {
            var path = new Stack<MenuItem>();
            path.Push(root);
            // This is decided once from the root type; when it is false, only top-level properties
            // are listed and no field is expanded.
            bool supportsDottedProperties = PropertyNodeSemanticAnalysis.DoesCompilerSupportDottedPropertiesForType(root.Instance.Type);
            PopulateDisplayHierachyCore(path, supportsDottedProperties);
        }

        /// <summary>
        /// The stack holds the chain of items from the root to the current parent; pushing before
        /// the recursive call and popping after it keeps the stack equal to the current depth.
        /// </summary>
        private void PopulateDisplayHierachyCore(Stack<MenuItem> path, bool supportsDottedProperties)
        {
            var parent = path.Peek();

            // Only visible properties of the parent's instance are listed.
            foreach (var property in PropertyNodeSemanticAnalysis.GetProperties(parent.Instance).Where(p => p.Options.IsVisible()))
            {
                var menuItem = AddToDisplayHierachy(parent, property);

                if (supportsDottedProperties && ShouldPopulateSubmenu(path, menuItem))
                {
                    path.Push(menuItem);
                    // True is passed because this branch is reached only when dotted properties
                    // are supported.
                    PopulateDisplayHierachyCore(path, true);
                    path.Pop();
                }
            }
        }

        /// <summary>
        /// A field is expanded only if its type supports dotted properties, has at most one filter,
        /// and its filter has no SubItemKind. The type must also not already appear on the ancestor
        /// path, ignoring modifiers, so a type with a field of its own type is expanded once and
        /// not without end.
        /// </summary>
        private bool ShouldPopulateSubmenu(IEnumerable<MenuItem> path, MenuItem item)
        {
            if (PropertyNodeSemanticAnalysis.DoesCompilerSupportDottedPropertiesForType(item.Instance.Type))
            {
                if (item.Instance.TypeHelper.GetFilters(item.Instance.Type).HasFewerThanOrExactly(1))
                {
                    if (item.Instance.Filter.SubItemKind == null)
                    {
                        return !path.Any(mi => mi.Instance.Type.EqualsWithoutModifiers(item.Instance.Type));
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Builds an instance for the field's data type with that type's default filter, while
        /// keeping the calling scope, helper provider and mode of the parent instance.
        /// </summary>
        private PropertyNodeInstance TraverseIntoField(PropertyNodeInstance instance, ValriTor field)
        {
            var nonModifiedField = field.GetDataType();
            var filter = instance.TypeHelperProvider.GetTypeHelper(nonModifiedField).GetDefaultFilter(nonModifiedField);
            Log.Assert(0xa6c83813, filter != null, "The default IPropertyNodeFilter should not be null!");
            return new PropertyNodeInstance(nonModifiedField, instance.CallingScopeDeclaringType, instance.TypeHelperProvider, filter.Identifier, String.Empty, null, instance.Mode);
        }

        private MenuItem AddToDisplayHierachy(MenuItem parent, PropertyItem propertyItem)
        {
            // This is true when the parent is on the checked chain and the terminal's path element
            // at the parent's depth equals this property's first element. For a terminal path [A,
            // B], the root (depth 0) compares A, and the item for A (path count 1) compares B.
            var matchesPath = parent.IsChecked &&
                parent.PropertyPath.Count < TerminalProperty.Path.Count &&
                TerminalProperty.Path[parent.PropertyPath.Count].Equals(propertyItem.Path.First());
            var nonModifiedType = propertyItem.Path.First().DeclaringType;
            var documentation = GetTypeAssetProvider(nonModifiedType).GetFieldDocumentation(propertyItem.Path.MemberDisplayNames, FieldNameFormat.NiceName);
            
            // If the first display-hierarchy level could be a filter and the member name starts
            // with the parent's filter identifier, that level is dropped, but only when at least
            // one level remains. A hierarchy [F, X] then becomes [X].
            bool firstFilterMatchesFirstMember =
                documentation.FirstElementInDisplayHierarchyCouldBeFilter &&
                !String.IsNullOrEmpty(parent.Instance.FilterIdentifier) &&
                propertyItem.Path.MemberNames.First().StartsWith(parent.Instance.FilterIdentifier, StringComparison.Ordinal);

            var displayHierarchyItems = documentation.DisplayHierarchy;
            if (firstFilterMatchesFirstMember && displayHierarchyItems.Count() > 1)
            {
                displayHierarchyItems = displayHierarchyItems.Skip(1);
            }

            var current = parent;
            var itemCount = displayHierarchyItems.Count();
            var index = 0;
            foreach (var item in displayHierarchyItems)
            {
                var hasMoreItems = ++index < itemCount;
                // Intermediate levels are keyed by their hierarchy label and the last level by the
                // member's display name. For a hierarchy [Group, Value], the property lands at
                // Submenu["Group"].Submenu[memberDisplayName], and other properties sharing Group
                // reuse that item.
                var key = hasMoreItems ? item : propertyItem.Path.First().MemberDisplayName;
                var menuItem = (MenuItem)current.Submenu[key];
                if (menuItem == null)
                {
                    // The hierarchy label is the header unless the path's type asset documentation
                    // gives a non-empty name in the node's name format.
                    string menuItemHeader = item;

                    var itemTypeProvider = propertyItem.Path.GetTypeAssetProviderForPath(_propertyItemTerminalViewModel.Terminal.Host);
                    if (itemTypeProvider != null)
                    {
                        var itemDocumentation = itemTypeProvider.GetFieldDocumentation(item.ToEnumerable(), _propertyItemTerminalViewModel.Terminal.PropertyNode.NameFormat);

                        if (!String.IsNullOrEmpty(itemDocumentation.Documentation.Name))
                        {
                            menuItemHeader = itemDocumentation.Documentation.Name;
                        }
                    }

                    menuItem = new MenuItem(menuItemHeader);

                    // Terminals sort alphabetically. We want them to stay in order they were defined.
                    current.Submenu[key] = menuItem;
                }

                // Check marks are only ever set here and never cleared, so a grouping item shared
                // with another property stays checked once any of its properties matches.
                if (matchesPath)
                    menuItem.IsChecked = true;

                current = menuItem;
            }

            // Only the final item gets an instance and a path. The path is the parent's path
            // followed by this property's path, so nested fields build dotted paths such as [A,
            // B].
            current.Instance = TraverseIntoField(parent.Instance, propertyItem.GetMember(parent.Instance.CallingScopeDeclaringType));
            current.PropertyPath = new Dfir.PropertyPath(parent.PropertyPath.Concat(propertyItem.Path));

            return current;
        }

        /// <summary>
        /// Commands are appended in depth-first preorder, so each parent precedes its children in
        /// the flat list.
        /// </summary>
        private void InstantiateCommands(ICommandEx parent, MenuItem item, IList<ICommandEx> commands)
        {
            var command = new ShellCommandInstance
            {
                LabelTitle = item.MenuHeader,
                Weight = PathMenuItemWeight,
                PopupMenuParent = parent,
                Command = _changePathCommand,
            };

            commands.Add(command);

            // A leaf gets a type image and a request that carries its full path, so choosing it
            // switches the terminal.
            if (item.Submenu.IsEmpty())
            {
                command.SmallImageSource = GetSmallTypeImage(item.PropertyPath);
                command.CommandParameter = new BaseCommandParameter(_changePathCommand)
                {
                    Parameter = new PropertyPathChangeRequest(_propertyItemTerminalViewModel, item.PropertyPath, item.IsChecked),
                };
            }
            else
            {
                // A header request has a null path, so Execute ignores it; it only carries the
                // check mark for the submenu.
                command.CommandParameter = new BaseCommandParameter(_changePathCommand)
                {
                    Parameter = new PropertyPathChangeRequest(null, null, item.IsChecked)
                };

                // Make a submenu item that allows you to select the path.
                if (item.PropertyPath != null && item.PropertyPath.Any())
                {
                    commands.Add(new ShellCommandInstance
                    {
                        LabelTitle = item.MenuHeader,
                        Weight = PathMenuItemWeight,
                        SmallImageSource = GetSmallTypeImage(item.PropertyPath),
                        PopupMenuParent = command,
                        Command = _changePathCommand,
                        CommandParameter = new BaseCommandParameter(_changePathCommand)
                        {
                            Parameter = new PropertyPathChangeRequest(_propertyItemTerminalViewModel, item.PropertyPath, item.IsChecked && item.PropertyPath.Count == TerminalProperty.Path.Count),
                        },
                    });

                    commands.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem, null)
                    {
                        Weight = PathMenuItemWeight,
                        PopupMenuParent = command,
                    });
                }

                // Add the submenu commands.
                foreach (System.Collections.DictionaryEntry child in item.Submenu)
                    InstantiateCommands(command, (MenuItem)child.Value, commands);
            }
        }

        /// <summary>
        /// Returns no image for an empty path or an unresolved member. An array member passes its
        /// rank, so the image can reflect its dimensions; any other member passes 0.
        /// </summary>
        private PlatformImage GetSmallTypeImage(Dfir.PropertyPath propertyPath)
        {
            if (!propertyPath.Any())
                return PlatformImage.NullImage;

            var memberType = PropertyNodeSemanticAnalysis.GetMember(propertyPath.Last(), _propertyItemTerminalViewModel.Terminal.OwnerDeclaringType);

            if (!memberType.IsUnset())
            {
                var nonModifiedMemberType = memberType.GetDataType();
                int rank = nonModifiedMemberType.IsArray() ? nonModifiedMemberType.GetRank() : 0;

                return GetTypeAssetProvider(nonModifiedMemberType).GetImage(rank, TypeImageSize.Small);
            }

            return PlatformImage.NullImage;
        }

        /// <summary>
        /// Carries one menu entry's target path and check state. The path is null for group
        /// headers.
        /// </summary>
        private sealed class PropertyPathChangeRequest
        {
            private PropertyItemTerminalViewModel TerminalViewModel { get; set; }

            /// <summary>
            /// Read when Execute runs, so the comparison uses the property the terminal has at that
            /// moment.
            /// </summary>
            private Dfir.PropertyItem OriginalProperty { get { return TerminalViewModel.Terminal.Property.OrInvalidProperty(); } }

            public Dfir.PropertyPath PropertyPath { get; private set; }

            public void Execute()
            {
                if (PropertyPath != null)
                {
                    // Choosing the entry that is already selected starts no transaction.
                    if (!OriginalProperty.Path.Equals(PropertyPath))
                        TerminalViewModel.SetProperty(new PropertyItem(PropertyPath));
                }
            }

            public bool IsChecked { get; private set; }

            public PropertyPathChangeRequest(PropertyItemTerminalViewModel terminalViewModel, Dfir.PropertyPath propertyPath, bool isChecked)
            {
                TerminalViewModel = terminalViewModel;
                PropertyPath = propertyPath;
                IsChecked = isChecked;
            }
        }
    }
}
