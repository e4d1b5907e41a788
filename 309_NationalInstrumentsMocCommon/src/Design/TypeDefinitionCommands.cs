using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// The commands of type definitions and classes: creating, opening and disconnecting the type definition of a
    /// control, constant or data item, and the groups the configuration pane and the class editor put their
    /// commands in. The class editor's member commands stand in TypeDefinitionCommands.Members.cs.
    /// </summary>
    public static partial class TypeDefinitionCommands
    {
        /// <summary>The group of the type definition commands of an element connected to a type definition.</summary>
        public static readonly ICommandEx TypeDefinitionGroupCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            UniqueId = "NI.TypeDefinitionCommands:TypeDefinitionGroupCommand",
            LabelTitle = LocalizedStrings.TypeDefinitionCommands_TypeDefinitionGroupCommandName,
        };

        /// <summary>The group of the class commands of an instance of a class.</summary>
        public static readonly ICommandEx ClassGroupCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            UniqueId = "NI.TypeDefinitionCommands:ClassGroupCommand",
            LabelTitle = LocalizedStrings.TypeDefinitionCommands_ObjectOrientedGroupTitle,
        };

        /// <summary>The group (menu parent) of the commands that add members to a class.</summary>
        public static readonly ICommandEx AddMemberGroupCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            UniqueId = "NI.TypeDefinitionCommands:AddMemberGroupCommand",
            LabelTitle = LocalizedStrings.TypeDefinitionMemberCommands_AddMember,
        };

        /// <summary>Creates a type definition from the selected control, constant or data item and connects it to it.</summary>
        public static readonly ICommandEx CreateTypeDefinitionCommand = new ShellSelectionRelayCommand(HandleCreateTypeDefinition, CanCreateTypeDefinition)
        {
            UniqueId = "NI.TypeDefinitionCommands:CreateTypeDefinitionCommand",
            LabelTitle = LocalizedStrings.TypeDefinitionCommands_CreateTypeDefinitionCommandName,
        };

        /// <summary>Opens the type definition the selected element is connected to.</summary>
        public static readonly ICommandEx OpenTypeDefinitionCommand = new ShellSelectionRelayCommand(HandleOpenTypeDefinition, CanOpenTypeDefinition)
        {
            UniqueId = "NI.TypeDefinitionCommands:OpenTypeDefinitionCommand",
            LabelTitle = LocalizedStrings.TypeDefinitionCommands_OpenTypeDefinitionCommandName,
        };

        /// <summary>Opens the class of the selected class instance.</summary>
        public static readonly ICommandEx OpenClassCommand = new ShellSelectionRelayCommand(HandleOpenClass, CanOpenTypeDefinition)
        {
            UniqueId = "NI.TypeDefinitionCommands:OpenClassCommand",
            LabelTitle = LocalizedStrings.TypeDefinitionCommands_OpenClassCommandName,
        };

        /// <summary>Disconnects the selected elements from their type definitions.</summary>
        public static readonly ICommandEx DisconnectTypeDefinitionCommand = new ShellSelectionRelayCommand(HandleDisconnectTypeDefinition, CanDisconnectTypeDefinition)
        {
            UniqueId = "NI.TypeDefinitionCommands:DisconnectTypeDefinitionCommand",
            LabelTitle = LocalizedStrings.TypeDefinitionCommands_DisconnectTypeDefinitionCommandName,
        };

        /// <summary>Explains why the selected element's type is broken: its type definition could not be found.</summary>
        public static readonly ICommandEx ExplainErrorCommand = new ShellSelectionRelayCommand(HandleExplainError, CanExplainError)
        {
            UniqueId = "NI.TypeDefinitionCommands:ExplainErrorCommand",
            LabelTitle = LocalizedStrings.ExplainError,
        };

        /// <summary>Renames a data member of a type definition: starts the edit of the selected member's text.</summary>
        public static readonly ICommandEx RenameTypeDefinitionDataMemberCommand = new ShellSelectionRelayCommand(HandleRenameDataMember, CanRenameDataMember)
        {
            UniqueId = "NI.TypeDefinitionCommands:RenameTypeDefinitionDataMemberCommand",
            LabelTitle = LocalizedStrings.TypeDefinitionCommands_RenameDataMemberCommandName,
        };

        /// <summary>
        /// Creates a class derived from the class whose envoy is the command's parameter (the files pane's class item), in the
        /// nearest scope that can hold a class, and opens it; its name is the parent's made unique, ready to be renamed.
        /// </summary>
        public static readonly ICommandEx CreateChildClassCommand = new ShellRelayCommand(HandleCreateChildClass, CanCreateChildClass)
        {
            UniqueId = "NI.TypeDefinitionCommands:CreateChildClassCommand",
            LabelTitle = LocalizedStrings.TypeDefinitionCommands_CreateChildClassCommandName,
        };

        /// <summary>
        /// The files pane's group of the commands that add members to a class (the class item's context menu): the
        /// member creators' commands, as the class editor's add-member button holds them, act on the class's envoy.
        /// </summary>
        /// <param name="host">The composition host whose member creators make the commands.</param>
        /// <param name="classEnvoy">The class's envoy.</param>
        /// <param name="weight">The group's place in the context menu.</param>
        /// <returns>The group, its commands the items of its parameter.</returns>
        public static ICommandEx CreateFilesPaneMemberCreationCommandGroup(ICompositionHost host, Envoy classEnvoy, double weight)
        {
            var group = new ShellCommandInstance(AddMemberGroupCommand) { Weight = weight };
            group.CommandParameter = new ItemsEnumerableCommandParameter(group)
            {
                Items = FilesPaneMemberCreationCommands.GetMemberCreationCommands(host.GetSharedExportedValues<ITypeDefinitionMemberCreator>(), classEnvoy)
            };
            return group;
        }

        /// <summary>
        /// The context menu commands of an element for its type definition: open (and disconnect, unless it is an
        /// instance of a class) when it is connected to one, else create one when it can be.
        /// </summary>
        /// <param name="element">The element the context menu is for; null gives no commands.</param>
        /// <returns>The commands.</returns>
        public static IEnumerable<ShellCommandInstance> GetContextMenuCommands(Element element)
        {
            var commands = new List<ShellCommandInstance>();
            if (element == null)
            {
                return commands;
            }

            if (TypeDefinitionHelpers.IsConnectedToTypeDefinition(element) && !TypeDefinitionHelpers.IsConnectedToInternalTypeDefinition(element))
            {
                if (IsClassInstance(element))
                {
                    commands.Add(new ShellCommandInstance(OpenClassCommand) { Weight = .5 });
                }
                else
                {
                    commands.Add(new ShellCommandInstance(OpenTypeDefinitionCommand) { Weight = .5 });
                    commands.Add(new ShellCommandInstance(DisconnectTypeDefinitionCommand) { Weight = .51 });
                }
            }
            else if (TypeDefinitionHelpers.CanConnectToTypeDefinition(element))
            {
                commands.Add(new ShellCommandInstance(CreateTypeDefinitionCommand) { Weight = .5 });
            }
            return commands;
        }

        private static bool IsClassInstance(Element element)
        {
            var typeElement = TypeDefinitionHelpers.GetTypeDefinitionElement(element);
            return typeElement != null && SourceModelUtilities.GetTypeForNodeOrControl(typeElement).IsUserDefinedClass();
        }

        private static IEnumerable<Element> SelectedElements(IEnumerable<IViewModel> selection)
        {
            return selection.Select(viewModel => viewModel.Model).OfType<Element>();
        }

        private static Element SingleSelectedElement(IEnumerable<IViewModel> selection)
        {
            var elements = SelectedElements(selection).ToList();
            return elements.Count == 1 ? elements[0] : null;
        }

        private static bool CanCreateTypeDefinition(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var element = SingleSelectedElement(selection);
            return element != null
                && TypeDefinitionHelpers.CanConnectToTypeDefinition(element)
                && (!TypeDefinitionHelpers.IsConnectedToTypeDefinition(element) || TypeDefinitionHelpers.IsConnectedToInternalTypeDefinition(element));
        }

        private static void HandleCreateTypeDefinition(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var element = SingleSelectedElement(selection);
            if (element != null)
            {
                AsyncHelpers.IgnoreAwait(CreateTypeDefinitionAsync(element));
            }
        }

        private static async Task CreateTypeDefinitionAsync(Element element)
        {
            // The new type definition stays in the project; the lock on its file is not needed afterwards.
            var lockedSourceFile = await TypeDefinitionHelpers.CreateTypeDefinitionFromElementAsync(element);
            lockedSourceFile?.Dispose();
        }

        private static Envoy GetTypeDefinitionEnvoy(Element element)
        {
            return element?.GetTopLevelTypeDefinitionTarget()?.SelectedTargetEnvoy;
        }

        private static bool CanOpenTypeDefinition(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var element = SingleSelectedElement(selection);
            return element != null && TypeDefinitionHelpers.IsConnectedToTypeDefinition(element);
        }

        private static void HandleOpenTypeDefinition(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(OpenTypeDefinitionAsync(SingleSelectedElement(selection),
                LocalizedStrings.TypeDefinitionCommands_Open_CouldNotFindTypeDefinition, LocalizedStrings.TypeDefinitionCommands_Open_ErrorTitleForTypeDefinition));
        }

        private static void HandleOpenClass(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(OpenTypeDefinitionAsync(SingleSelectedElement(selection),
                LocalizedStrings.TypeDefinitionCommands_Open_CouldNotFindClass, LocalizedStrings.TypeDefinitionCommands_Open_ErrorTitleForClass));
        }

        /// <summary>Opens the document of the element's type definition; tells the user when it cannot be found.</summary>
        private static async Task OpenTypeDefinitionAsync(Element element, string couldNotFindMessage, string errorTitle)
        {
            var envoy = GetTypeDefinitionEnvoy(element);
            if (envoy != null && await envoy.TryEditAsync(EditDocumentInfo.UserRequested) != null)
            {
                return;
            }
            NIMessageBox.Show(couldNotFindMessage, errorTitle);
        }

        private static bool CanDisconnectTypeDefinition(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var elements = SelectedElements(selection).ToList();
            return elements.Any() && elements.All(element => TypeDefinitionHelpers.IsConnectedToTypeDefinition(element) && !IsClassInstance(element));
        }

        private static void HandleDisconnectTypeDefinition(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            foreach (var element in SelectedElements(selection).ToList())
            {
                TypeDefinitionHelpers.DisconnectFromTypeDefinition(element);
            }
        }

        private static bool CanExplainError(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var element = SingleSelectedElement(selection);
            return element != null && SourceModelUtilities.GetTypeForNodeOrControl(element).IsError();
        }

        private static void HandleExplainError(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var element = SingleSelectedElement(selection);
            if (element == null)
            {
                return;
            }
            bool isClass = IsClassInstance(element);
            var envoy = GetTypeDefinitionEnvoy(element);
            string message = isClass ? LocalizedStrings.TypeDefinitionCommands_Open_CouldNotFindClass : LocalizedStrings.TypeDefinitionCommands_Open_CouldNotFindTypeDefinition;
            if (envoy != null)
            {
                message = string.Format(CultureInfo.CurrentCulture, "{0} {1}", message, envoy.Name);
            }
            NIMessageBox.Show(message, LocalizedStrings.ExplainError);
        }

        private static bool CanRenameDataMember(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return selection.Count() == 1 && selection.First().Model is Element;
        }

        private static void HandleRenameDataMember(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var viewModel = selection.FirstOrDefault();
            if (viewModel?.Model is Element element)
            {
                TextToolViewModel.GetTextTool(DesignerEditControl.GetDesigner(viewModel))?.EditText(element);
            }
        }
        private const string ClassTypeDefinitionModelDefinitionType = "NationalInstruments.MocCommon.Modeling.ClassTypeDefinition";

        private static bool CanCreateChildClass(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return (parameter?.Parameter as Envoy)?.ReferenceDefinition is GTypeDefinition typeDefinition && typeDefinition.IsClass;
        }

        private static void HandleCreateChildClass(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter?.Parameter is Envoy parentEnvoy && parentEnvoy.ReferenceDefinition is GTypeDefinition parent && parent.IsClass)
            {
                AsyncHelpers.IgnoreAwait(CreateChildClassAsync(parentEnvoy, host));
            }
        }

        private static async Task CreateChildClassAsync(Envoy parentEnvoy, ICompositionHost host)
        {
            var keyword = (BindingKeyword)ClassTypeDefinitionModelDefinitionType;
            var scope = parentEnvoy.GetSelfOrAncestorEnvoyWhichSupportsCreationOfChildFileType((BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition");
            Envoy childEnvoy;
            using (var transaction = scope.TransactionManager.BeginTransaction("Create Child Class", TransactionPurpose.Default))
            {
                var fileType = host.GetSharedExportedValue<IFileTypeManager>().GetFileType(keyword);
                var createInfo = EnvoyCreateInfo.CreateForNew(keyword, parentEnvoy.Name.Last, NameUniqueness.RequireContextUnique);
                using (var lockedSourceFile = fileType.AddNewEnvoy(scope, createInfo))
                {
                    childEnvoy = lockedSourceFile.Envoy;
                    var child = (GTypeDefinition)childEnvoy.ReferenceDefinition;
                    child.BaseTypeQualifiedName = parentEnvoy.MakeRelativeDependencyName();
                    transaction.AddTag(new UserCreatedEnvoyTag(childEnvoy));
                    transaction.AddTag(new BasicTag(TransactionTagNames.RenameProjectItemTag));
                    transaction.Commit();
                }
            }
            await childEnvoy.TryEditAsync(EditDocumentInfo.UserRequested);
        }
    }
}
