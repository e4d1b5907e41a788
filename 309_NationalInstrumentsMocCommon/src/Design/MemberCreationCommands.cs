/*
 * Builds the "add member" menu for a type definition editor and runs the shared steps behind those
 * commands. Commands are built from member creators sorted by RelativeImportance. The first
 * creator's commands appear at the top level, together with the override and property commands,
 * and each later creator gets its own submenu. Subclasses supply the command parameter and the
 * actual command handlers. The shared helpers show the accessor and override dialogs, create
 * members from templates, and open the created or changed documents in an editor. They also select
 * a new property's name cell so it can be edited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;
using System.Threading.Tasks;
using Tuples = System.Tuple<
    NationalInstruments.MocCommon.SourceModel.ITypeDefinitionMemberCreator,
    System.Collections.Generic.IEnumerable<NationalInstruments.Core.ICommandEx>>;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Base for type-definition member commands; TCommandParameter is whatever object a subclass
    /// wants attached to each command so its handlers can find the type being edited.
    /// </summary>
    internal abstract class MemberCreationCommands<TCommandParameter>
    {
        /// <summary>
        /// OrderBy is deferred, so the source sequence is sorted again each time this is
        /// enumerated, lowest RelativeImportance first; the first element gets the top-level menu
        /// slot.
        /// </summary>
        private readonly IEnumerable<ITypeDefinitionMemberCreator> _memberCreatorsInOrderOfPrecedence;

        protected MemberCreationCommands(IEnumerable<ITypeDefinitionMemberCreator> memberCreators)
        {
            _memberCreatorsInOrderOfPrecedence =
                memberCreators.OrderBy(creator => creator.RelativeImportance);
        }

        /// <summary>
        /// Layout for creators A (importance 1) and B (importance 2): A's four commands, separator,
        /// Override, Property, separator, then a subgroup holding B's four commands. With no
        /// creators nothing at all is added, including the override and property commands.
        /// </summary>
        protected void AddMemberCreationCommands()
        {
            var isFirst = true;
            foreach (var memberCreatorsAndCommands in GetMocSpecificMemberCreatorsAndCommands())
            {
                var memberCreator = memberCreatorsAndCommands.Item1;
                var commandInstanceEnumerable = memberCreatorsAndCommands.Item2;
                // Only the highest-precedence creator is shown flat; the override and property
                // commands follow it so they appear exactly once.
                if (isFirst)
                {
                    foreach (var command in commandInstanceEnumerable)
                        AddMemberCreationCommand(command);

                    AddMemberCreationCommand(
                        new ShellCommandInstance(CommandHelpers.SeparatorItem));

                    foreach (var command in GetNonMocSpecificMemberCreationCommands())
                        AddMemberCreationCommand(command);
                }
                else
                {
                    AddMemberCreationCommand(
                        new ShellCommandInstance(CommandHelpers.SeparatorItem));

                    AddMemberCreationCommandSubgroup(
                        memberCreator.MemberCreationSubmenuUniqueId,
                        memberCreator.FileTypeSubGroupName,
                        commandInstanceEnumerable);
                }

                isFirst = false;
            }
        }

        /// <summary>
        /// Read each time a command parameter is built, once per creator and once for each of the
        /// two shared commands.
        /// </summary>
        protected abstract TCommandParameter ClassGTypeObjectForCommandParameter { get; }

        protected abstract void AddMemberCreationCommand(ICommandEx command);

        protected abstract void AddMemberCreationCommandSubgroup(
            string subGroupUniqueId, string subGroupLabel,
            IEnumerable<ICommandEx> memberCreationCommands);

        /// <summary>
        /// The new property is added inside a user transaction first, so it exists in the model
        /// before the view model is searched for it. The lambda assigns memberProperty, which the
        /// later lookup matches against.
        /// </summary>
        protected static void AddNewMemberPropertyAndSelectNameForEdit(GTypeDefinition typeDefinition)
        {
            // Add a new member property to the edit site of the type definition
            TypeDefinitionMemberProperty memberProperty = null;
            typeDefinition.TransactionManager.TransactUser(
                "Add new member property",
                () => memberProperty = typeDefinition.AddMemberProperty(
                    LocalizedStrings.TypeDefinitionCommands_DefaultPropertyName));

            // Opens or activates the type definition's member editor. The callback's "as" cast
            // yields null for any other view model type, and SelectAndEditPropertyName then
            // returns without doing anything.
            var memberEditor =
                BindAndEditTypeDefinitionDocument<TypeDefinitionMemberEditControl>(typeDefinition);

            // Select the property name for the newly added member property to edit it
            memberEditor.FindViewModelForModelElement(typeDefinition, new FindViewModelOptions(),
                (viewModel) => SelectAndEditPropertyName(viewModel as TypeDefinitionViewModel,
                    memberProperty, memberEditor));
        }

        protected abstract void AddMemberAccessor(ICommandParameter parameter,
            Composition.ICompositionHost host, DocumentEditSite site);

        protected abstract bool CanAddMemberAccessor(ICommandParameter parameter,
            Composition.ICompositionHost host, DocumentEditSite site);

        /// <summary>
        /// Only an explicit true DialogResult proceeds; false or null (closed without confirming)
        /// adds nothing. The edit site stays busy for the whole asynchronous creation and is
        /// released when the using block ends, even on exceptions.
        /// </summary>
        protected async Task ShowMemberAccessorDialogAndAddSelectedAccessorsAsync(
            TypeDefinitionViewModel classViewModel,
            ITypeDefinitionMemberCreator memberCreator,
            DocumentEditSite site,
            RenameMemberLocation renameMemberLocation)
        {
            var window = new TypeDefinitionMemberAccessorWindow(classViewModel);
            window.ShowDialog();
            if (window.DialogResult == true)
            {
                using (site.SetBusy())
                {
                    await AddMemberAccessorsFromTemplateAsync(
                        classViewModel.TypeDefinition, memberCreator, window, renameMemberLocation);
                }
            }
        }

        /// <summary>
        /// Turns the dialog's choices into creation options and asks the creator to build accessors
        /// one selected field at a time. Each resulting locked file is opened for editing.
        /// </summary>
        private async Task AddMemberAccessorsFromTemplateAsync(
            GTypeDefinition typeDefinition, ITypeDefinitionMemberCreator memberCreator,
            TypeDefinitionMemberAccessorWindow window, RenameMemberLocation renameMemberLocation)
        {
            // Cast is deferred, so SelectedItems is enumerated once by Count and again by the loop
            // below; every selected item must be a string or the cast throws.
            var selectedFields = window.PART_listView.SelectedItems.Cast<string>();

            var operations = GetDataOperations(window);

            // The checkbox states are nullable, so comparing with true treats null (indeterminate)
            // as false.
            var isDynamic = window.PART_dynamicDispatchButton.IsChecked == true;

            var exposeThroughProperty = window.PART_makeProperty.IsChecked == true;

            var includeErrorTerminals = window.PART_includeErrorTerminals.IsChecked == true;

            // With two or more fields, renaming is turned off for all of them; with a single field
            // the caller's choice is kept.
            if (selectedFields.Count() > 1)
                renameMemberLocation = RenameMemberLocation.DoNotRename;

            foreach (var field in selectedFields)
            {
                var typeDefinitionAccessorCreateOptions =
                    GetTypeDefinitionAccessorCreateOptions(field, operations, isDynamic,
                        includeErrorTerminals, exposeThroughProperty);

                // The creator receives all options for one field together, e.g. a Read and a Write
                // option when read-write is checked.
                var lockedSourceFiles = await
                    memberCreator.AddFromFieldReadOrWriteTemplateAsync(
                        typeDefinition, typeDefinitionAccessorCreateOptions, renameMemberLocation);

                // Each locked file is disposed as soon as its document has been sent to the
                // editor, because the using block ends even if editing throws.
                foreach (var lockedSourceFile in lockedSourceFiles)
                {
                    using (lockedSourceFile)
                        EditDocumentAfterMemberCreation(lockedSourceFile.Envoy);
                }
            }
        }

        /// <summary>
        /// Produces one options object per data operation for a field. The other settings are the
        /// same for each, so "Read and write" gives two options that differ only in operation.
        /// </summary>
        private static IEnumerable<TypeDefinitionAccessorCreateOptions>
            GetTypeDefinitionAccessorCreateOptions(string field,
                IEnumerable<TypeDefinitionAccessorCreateOptions.DataOperation> operations,
                bool isDynamic, bool includeErrorTerminals, bool exposeThroughProperty)
        {
            foreach (var dataOperation in operations)
            {
                yield return new
                    TypeDefinitionAccessorCreateOptions(field, dataOperation,
                        isDynamic, includeErrorTerminals, exposeThroughProperty);
            }
        }

        /// <summary>
        /// The read-write button implies both operations, and Read always comes before Write. For
        /// example, read only gives [Read], read-write gives [Read, Write], and nothing checked
        /// gives an empty sequence.
        /// </summary>
        private static IEnumerable<TypeDefinitionAccessorCreateOptions.DataOperation> GetDataOperations(TypeDefinitionMemberAccessorWindow window)
        {
            var readAndWrite = window.PART_readWriteButton.IsChecked == true;
            if (window.PART_readButton.IsChecked == true || readAndWrite)
                yield return TypeDefinitionAccessorCreateOptions.DataOperation.Read;

            if (window.PART_writeButton.IsChecked == true || readAndWrite)
                yield return TypeDefinitionAccessorCreateOptions.DataOperation.Write;
        }

        /// <summary>
        /// Uses ShowModal with the main window as owner, unlike the accessor dialog. Cancelling or
        /// closing leaves DialogResult non-true, and nothing is added.
        /// </summary>
        protected async Task ShowMemberOverrideDialogAndAddSelectedMembersAsync(
            TypeDefinitionViewModel viewModel, DocumentEditSite site)
        {
            // Show the override selection dialog and if successful,
            // add the new overrides.
            var window = new TypeDefinitionMemberOverrideWindow(
                new TypeDefinitionMemberOverrideWindowViewModel(viewModel.TypeDefinition));
            window.ShowModal(Application.Current.MainWindow);
            if (window.DialogResult == true)
            {
                using (site.SetBusy())
                {
                    // Every selected item must be a TypeDefinitionOverridableMethod; only its
                    // OverrideInfo is passed on.
                    var selectedMethodInfos = window.PART_listView.SelectedItems.Cast<TypeDefinitionOverridableMethod>()
                        .Select(method => method.OverrideInfo);

                    // The creators are passed in precedence order, lowest RelativeImportance
                    // first.
                    var lockedSourceFiles = await
                        viewModel.TypeDefinition.AddOverridesForSelectedMethodsAsync(selectedMethodInfos, _memberCreatorsInOrderOfPrecedence);

                    // Each locked file is opened for editing and then disposed, in the order
                    // returned.
                    foreach (var lockedSourceFile in lockedSourceFiles)
                    {
                        EditDocumentAfterMemberCreation(lockedSourceFile.Envoy);
                        lockedSourceFile.Dispose();
                    }
                }
            }
        }

        protected abstract void AddOverride(ICommandParameter parameter,
            Composition.ICompositionHost host, DocumentEditSite site);

        protected abstract bool CanAddOverride(ICommandParameter parameter,
            Composition.ICompositionHost host, DocumentEditSite site);

        /// <summary>
        /// When a parent member property is given, the overload that takes it is used; otherwise
        /// the three-argument overload is used. The locked file is released once its document has
        /// been handed to the editor.
        /// </summary>
        protected async Task AddFromTemplateAsync(GTypeDefinition classDefinition,
            ITypeDefinitionMemberCreator memberCreator, RenameMemberLocation renameMemberLocation, bool isDynamic,
            TypeDefinitionMemberProperty parentMemberProperty)
        {
            using (var lockedSourceFile = parentMemberProperty is not null
                ? await memberCreator.AddFromTemplateAsync(classDefinition, isDynamic, renameMemberLocation, parentMemberProperty)
                : await memberCreator.AddFromTemplateAsync(classDefinition, isDynamic, renameMemberLocation))
            {
                EditDocumentAfterMemberCreation(lockedSourceFile.Envoy);
            }
        }

        /// <summary>
        /// For a created item known only by envoy, the document is bound first through the host's
        /// shared document manager.
        /// </summary>
        protected static void EditDocumentAfterMemberCreation(Envoy envoy)
        {
            var documentManager = envoy.Host.GetSharedExportedValue<IDocumentManager>();
            EditDocumentAfterMemberCreationCore(documentManager.BindDocument(envoy), documentManager);
        }

        /// <summary>
        /// For a document that is already bound, only the document manager is looked up.
        /// </summary>
        protected static void EditDocumentAfterMemberCreation(Document document)
        {
            var documentManager = document.Host.GetSharedExportedValue<IDocumentManager>();
            EditDocumentAfterMemberCreationCore(document, documentManager);
        }

        private static void EditDocumentAfterMemberCreationCore(Document document, IDocumentManager documentManager)
        {
            // Focus goes to the editor so the user can start editing the new member straight away.
            var editInfo = new EditDocumentInfo
            {
                ActivateExistingMode = default(ActivateExistingMode),

                FocusMode = ActivationFocusMode.Editor,
            };
            documentManager.EditDocument(document, editInfo);
        }

        /// <summary>
        /// Binds the type definition's own document and opens it in an editor of type T. Both casts
        /// throw InvalidCastException if the bound document is not a TypeDefinitionDocument or the
        /// returned editor is not a T.
        /// </summary>
        internal static T BindAndEditTypeDefinitionDocument<T>(GTypeDefinition typeDefinition) where T : DocumentEditControl
        {
            var envoy = typeDefinition.ReferencingEnvoy;
            var documentManager = envoy.Host.GetSharedExportedValue<IDocumentManager>();
            var document = (TypeDefinitionDocument)documentManager.BindDocument(envoy);
            var editInfo = new EditDocumentInfo
            {
                // Assume there is only one existing view.
                ActivateExistingMode = ActivateExistingMode.ActivateExactMatches,

                FocusMode = ActivationFocusMode.Editor,
                EditorType = typeof(T),
            };
            return (T)documentManager.EditDocument(document, editInfo);
        }

        /// <summary>
        /// Valid only for the creator-specific commands, whose parameter wraps both values. The
        /// override and property commands carry the bare TCommandParameter, so using this on them
        /// throws InvalidCastException.
        /// </summary>
        protected TCommandParameter GetGTypeObjectFromMocSpecificCommandParameter(ICommandParameter commandParameter)
        {
            return ((MocSpecificMemberCreationCommandParameter<TCommandParameter>)commandParameter.Parameter)
                .ClassTypeDefinitionCommandParameter;
        }

        /// <summary>
        /// Same cast rule as the method above, but this returns the creator that was attached when
        /// the command was built.
        /// </summary>
        protected ITypeDefinitionMemberCreator GetMemberCreatorFromMocSpecificCommandParameter(ICommandParameter commandParameter)
        {
            return ((MocSpecificMemberCreationCommandParameter<TCommandParameter>)commandParameter.Parameter)
                .MemberCreator;
        }

        /// <summary>
        /// Pairs the subclass's parameter with a member creator, so one handler can serve every
        /// creator.
        /// </summary>
        protected class MocSpecificMemberCreationCommandParameter<TClassTypeDefinitionCommandParameter>
        {
            public TClassTypeDefinitionCommandParameter ClassTypeDefinitionCommandParameter { get; private set; }
            public ITypeDefinitionMemberCreator MemberCreator { get; private set; }

            public MocSpecificMemberCreationCommandParameter(
                TClassTypeDefinitionCommandParameter typeDefinitionCommandParameter,
                ITypeDefinitionMemberCreator memberCreator)
            {
                ClassTypeDefinitionCommandParameter = typeDefinitionCommandParameter;
                MemberCreator = memberCreator;
            }
        }

        /// <summary>
        /// Lazy: yields one tuple per creator in precedence order, and each command sequence is
        /// built only when it is enumerated.
        /// </summary>
        private IEnumerable<Tuples> GetMocSpecificMemberCreatorsAndCommands()
        {
            foreach (var memberCreator in _memberCreatorsInOrderOfPrecedence)
            {
                yield return new Tuples(memberCreator,
                    GetMocSpecificMemberCreationCommands(memberCreator));
            }
        }

        private IEnumerable<ICommandEx> GetMocSpecificMemberCreationCommands(
            ITypeDefinitionMemberCreator memberCreator)
        {
            // One parameter instance is shared by all four commands for this creator;
            // ClassGTypeObjectForCommandParameter is read when the sequence starts enumerating.
            var commandParameter =
                new MocSpecificMemberCreationCommandParameter<TCommandParameter>(
                    ClassGTypeObjectForCommandParameter, memberCreator);

            foreach (var command in
                     GetMocSpecificMemberCreationCommands(memberCreator.FileTypeCommandName))
            {
                yield return command.SetParameter(commandParameter);
            }
        }

        /// <summary>
        /// Yields the four commands (accessor, dynamic template, static template, blank member) for
        /// one file type. Their unique ids embed the document name, so a name of X gives
        /// "NI.TypeDefinitionCommands:AddXDataAccessor". Three of them share CanAddMemberFunction
        /// as their enabled check.
        /// </summary>
        private IEnumerable<ICommandEx> GetMocSpecificMemberCreationCommands(string documentName)
        {
            yield return new ShellRelayCommand(
                    AddMemberAccessor, CanAddMemberAccessor)
                {
                    UniqueId = @"NI.TypeDefinitionCommands:Add" + documentName + "DataAccessor",
                    UIType = "choice",
                    LabelTitle = string.Format(CultureInfo.CurrentCulture,
                        LocalizedStrings.TypeDefinitionMemberCommands_DataMemberAccess, documentName),
                    MenuParent = TypeDefinitionCommands.AddMemberGroupCommand,
                };

            yield return new ShellRelayCommand(
                    AddFromDynamicTemplate, CanAddMemberFunction)
                {
                    UniqueId = @"NI.TypeDefinitionCommands:Add" + documentName + "DynamicMember",
                    UIType = "choice",
                    LabelTitle = string.Format(CultureInfo.CurrentCulture,
                        LocalizedStrings.TypeDefinitionMemberCommands_DynamicTemplate, documentName),
                    MenuParent = TypeDefinitionCommands.AddMemberGroupCommand,
                };

            yield return new ShellRelayCommand(
                    AddFromStaticTemplate, CanAddMemberFunction)
                {
                    UniqueId = @"NI.TypeDefinitionCommands:Add" + documentName + "StaticMember",
                    UIType = "choice",
                    LabelTitle = string.Format(CultureInfo.CurrentCulture,
                        LocalizedStrings.TypeDefinitionMemberCommands_StaticTemplate, documentName),
                    MenuParent = TypeDefinitionCommands.AddMemberGroupCommand,
                };

            yield return new ShellRelayCommand(
                    AddMemberFunction, CanAddMemberFunction)
                {
                    UniqueId = @"NI.TypeDefinitionCommands:AddBlank" + documentName,
                    UIType = "choice",
                    LabelTitle = string.Format(CultureInfo.CurrentCulture,
                        LocalizedStrings.TypeDefinitionMemberCommands_BlankMember, documentName),
                    MenuParent = TypeDefinitionCommands.AddMemberGroupCommand,
                };
        }

        /// <summary>
        /// These two commands are added once, after the first creator's commands, and take the bare
        /// parameter with no creator attached.
        /// </summary>
        private IEnumerable<ICommandEx> GetNonMocSpecificMemberCreationCommands()
        {
            yield return GetAddOverrideCommand().SetParameter(ClassGTypeObjectForCommandParameter);
            yield return GetAddMemberPropertyCommand().SetParameter(ClassGTypeObjectForCommandParameter);
        }

        private ICommandEx GetAddOverrideCommand()
            => new ShellRelayCommand(AddOverride, CanAddOverride)
            {
                UniqueId = @"NI.TypeDefinitionCommands:AddOverride",
                UIType = "choice",
                LabelTitle = LocalizedStrings.TypeDefinitionMemberCommands_Override,
                MenuParent = TypeDefinitionCommands.AddMemberGroupCommand,
            };

        protected abstract void AddFromDynamicTemplate(ICommandParameter parameter, Composition.ICompositionHost host, DocumentEditSite site);

        protected abstract bool CanAddMemberFunction(ICommandParameter parameter, Composition.ICompositionHost host, DocumentEditSite site);

        protected abstract void AddFromStaticTemplate(ICommandParameter parameter, Composition.ICompositionHost host, DocumentEditSite site);

        protected abstract void AddMemberFunction(ICommandParameter parameter, Composition.ICompositionHost host, DocumentEditSite site);

        protected abstract void AddMemberProperty(ICommandParameter parameter, Composition.ICompositionHost host, DocumentEditSite site);

        protected abstract bool CanAddMemberProperty(ICommandParameter parameter, Composition.ICompositionHost host, DocumentEditSite site);

        private ICommandEx GetAddMemberPropertyCommand()
            => new ShellRelayCommand(AddMemberProperty, CanAddMemberProperty)
            {
                UniqueId = @"NI.TypeDefinitionCommands:AddProperty",
                UIType = "choice",
                LabelTitle = LocalizedStrings.TypeDefinitionMemberCommands_Property,
                MenuParent = TypeDefinitionCommands.AddMemberGroupCommand,
            };

        /// <summary>
        /// Returns silently when the property has no matching row view model, or when the editor is
        /// not ready or its edit site is invalid. Otherwise it makes that row the only selection,
        /// turns the row's global index and the name column into a TableIndex, then scrolls to that
        /// cell and starts editing it.
        /// </summary>
        internal static void SelectAndEditPropertyName(TypeDefinitionViewModel typeDefinitionViewModel,
            TypeDefinitionMemberProperty memberProperty, TypeDefinitionMemberEditControl memberEditor)
        {
            // The null-conditional gives null when the view model is missing, and the method then
            // returns below.
            var memberPropertyViewModel = typeDefinitionViewModel?.MemberPropertyViewModels.FirstOrDefault(
                memberViewModel => memberViewModel.MemberPropertyModel.Equals(memberProperty));
            if (memberPropertyViewModel == null || !memberEditor.IsReadyToUse || !memberEditor.EditSite.IsValid)
                return;

            // Get the TableIndex of a property name table cell by going through the ViewModel linking to the table control
            var viewModel = typeDefinitionViewModel.TypeDefinitionMemberSourceTableViewModel;
            var rowViewModel = viewModel.GetRowViewModel(memberPropertyViewModel);
            // Clearing first makes the new property's row the only selected row.
            rowViewModel.SctViewModel.ClearSelection();
            rowViewModel.IsSelected = true;
            var rowIndex = viewModel.GetGlobalRowIndex(rowViewModel);
            var columnIndex = viewModel.TableGroupViewModel.MemberNameTreeColumnIndex;
            var namePropertyCellTableIndex = new TableIndex(rowIndex, columnIndex);

            // Throws InvalidCastException if the editor's table control is not a
            // ScalableConfigurationTable.
            var scalableConfigurationTable = (ScalableConfigurationTable)memberEditor.SctControl;
            scalableConfigurationTable.ScrollToAndEditCell(namePropertyCellTableIndex);
        }
    }

    /// <summary>
    /// Converts MemberOverrideAvailability into the two yes/no checks the override commands need.
    /// </summary>
    internal static class MemberOverrideAvailabilityExtensions
    {
        /// <summary>
        /// Every value except Forbidden allows an override, so Required counts as allowed.
        /// </summary>
        public static bool CanCreateOverride(this MemberOverrideAvailability memberOverrideAvailability)
            => memberOverrideAvailability != MemberOverrideAvailability.Forbidden;

        /// <summary>
        /// Only Required returns true; any other allowed value means the override is optional.
        /// </summary>
        public static bool IsRequiredToOverride(this MemberOverrideAvailability memberOverrideAvailability)
            => memberOverrideAvailability == MemberOverrideAvailability.Required;
    }
}
