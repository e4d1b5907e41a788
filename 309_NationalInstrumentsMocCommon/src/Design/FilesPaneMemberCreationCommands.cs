/*
 * Builds the context menu's member creation commands for a class in the files pane.
 * GetMemberCreationCommands makes a one-off instance holding the class's envoy, lets the base
 * class fill the private list through the two Add overrides, and returns that list. Each Can/Add
 * override takes the envoy back from the command parameter, resolves it to its GTypeDefinition and
 * gates on CanEdit. Accessor and override commands first open the class in its member editor and
 * continue in a callback with its view model and edit site. The other commands work on the
 * definition directly and rename the new member in the files pane.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Design
{
    // Written new (declared in no part): the files pane's member creation commands, which
    // TypeDefinitionCommands.CreateFilesPaneMemberCreationCommandGroup hands to a class item's context menu.

    /// <summary>
    /// Files pane specific overrides of member creation commands: the parameter is the class's envoy, and a new member
    /// is renamed in the files pane. The dialogs of accessors and overrides open the class in its member editor first.
    /// </summary>
    internal sealed class FilesPaneMemberCreationCommands : MemberCreationCommands<Envoy>
    {
        /// <summary>
        /// Filled only while GetMemberCreationCommands runs; each instance serves one such call, so
        /// the list holds the commands of a single class.
        /// </summary>
        private readonly List<ICommandEx> _commands = new List<ICommandEx>();

        /// <summary>
        /// Private, so instances exist only inside GetMemberCreationCommands.
        /// </summary>
        private FilesPaneMemberCreationCommands(IEnumerable<ITypeDefinitionMemberCreator> memberCreators, Envoy classEnvoy)
            : base(memberCreators)
        {
            ClassGTypeObjectForCommandParameter = classEnvoy;
        }

        protected override Envoy ClassGTypeObjectForCommandParameter { get; }

        /// <summary>Gets the member creation commands of a class, in the order the base class adds them.</summary>
        public static IEnumerable<ICommandEx> GetMemberCreationCommands(IEnumerable<ITypeDefinitionMemberCreator> memberCreators, Envoy classEnvoy)
        {
            var commands = new FilesPaneMemberCreationCommands(memberCreators, classEnvoy);
            // The base's AddMemberCreationCommands reaches this list only through the two
            // overrides below, which append each command or subgroup in the order it is added.
            commands.AddMemberCreationCommands();
            return commands._commands;
        }

        protected override void AddMemberCreationCommand(ICommandEx command)
        {
            _commands.Add(command);
        }

        protected override void AddMemberCreationCommandSubgroup(string subGroupUniqueId, string subGroupLabel,
            IEnumerable<ICommandEx> memberCreationCommands)
        {
            // A subgroup is a labelled shell command whose parameter lists its member commands;
            // ToList fixes that list when the menu is built.
            var subGroup = new ShellCommandInstance(new ShellRelayCommand { UniqueId = subGroupUniqueId, LabelTitle = subGroupLabel });
            subGroup.CommandParameter = new ItemsEnumerableCommandParameter(subGroup) { Items = memberCreationCommands.ToList() };
            _commands.Add(subGroup);
        }

        private static GTypeDefinition GetClass(Envoy envoy) => envoy?.ReferenceDefinition as GTypeDefinition;

        /// <summary>
        /// False for a null envoy, for an envoy that does not refer to a GTypeDefinition, for a
        /// definition that is not rooted, and for a locked envoy.
        /// </summary>
        private static bool CanEdit(Envoy envoy) => GetClass(envoy) is GTypeDefinition typeDefinition && typeDefinition.Rooted && !envoy.IsLocked;

        /// <summary>Opens the class in its member editor and hands its view model and edit site on.</summary>
        private static void EditClass(Envoy envoy, Action<TypeDefinitionViewModel, DocumentEditSite> action)
        {
            var typeDefinition = GetClass(envoy);
            var memberEditor = BindAndEditTypeDefinitionDocument<TypeDefinitionMemberEditControl>(typeDefinition);
            // The view model arrives through the callback, so the action runs only once the member
            // editor has found it; the cast expects a TypeDefinitionViewModel.
            memberEditor.FindViewModelForModelElement(typeDefinition, new FindViewModelOptions(),
                viewModel => action((TypeDefinitionViewModel)viewModel, memberEditor.EditSite));
        }

        protected override void AddMemberAccessor(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var memberCreator = GetMemberCreatorFromMocSpecificCommandParameter(parameter);
            EditClass(GetGTypeObjectFromMocSpecificCommandParameter(parameter), (viewModel, editSite) =>
                ShowMemberAccessorDialogAndAddSelectedAccessorsAsync(viewModel, memberCreator, editSite, RenameMemberLocation.RenameInFilesPane).IgnoreAwait());
        }

        protected override bool CanAddMemberAccessor(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var envoy = GetGTypeObjectFromMocSpecificCommandParameter(parameter);
            if (!CanEdit(envoy))
            {
                return false;
            }
            // Accessors need a user-defined class whose data type has at least one field; a class
            // with no fields gets the command disabled.
            var valritor = TypeDefinitionHelpers.GetDataTypeFromCacheOrCreate(GetClass(envoy));
            return PFTypes.IsUserDefinedClass(valritor) && valritor.GetFields().Any();
        }

        protected override void AddFromDynamicTemplate(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The dynamic and static template commands differ only in the flag passed to
            // AddFromTemplateAsync: true here, false in the next method.
            AddFromTemplateAsync(GetClass(GetGTypeObjectFromMocSpecificCommandParameter(parameter)), GetMemberCreatorFromMocSpecificCommandParameter(parameter),
                RenameMemberLocation.RenameInFilesPane, true, null).IgnoreAwait();
        }

        protected override void AddFromStaticTemplate(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            AddFromTemplateAsync(GetClass(GetGTypeObjectFromMocSpecificCommandParameter(parameter)), GetMemberCreatorFromMocSpecificCommandParameter(parameter),
                RenameMemberLocation.RenameInFilesPane, false, null).IgnoreAwait();
        }

        protected override void AddMemberFunction(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var fileTypeInfo = GetMemberCreatorFromMocSpecificCommandParameter(parameter).FileTypeInfo;
            // A member creator without FileTypeInfo gives no model definition type to create, so
            // the command then does nothing.
            if (fileTypeInfo != null)
            {
                var typeDefinition = GetClass(GetGTypeObjectFromMocSpecificCommandParameter(parameter));
                EditDocumentAfterMemberCreation(typeDefinition.AddNewMemberFunctionToProperty(
                    fileTypeInfo.ModelDefinitionType, null, RenameMemberLocation.RenameInFilesPane));
            }
        }

        protected override bool CanAddMemberFunction(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return CanEdit(GetGTypeObjectFromMocSpecificCommandParameter(parameter));
        }

        protected override void AddOverride(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The override and property commands read the envoy straight from parameter.Parameter
            // instead of through the Moc-specific parameter helpers.
            EditClass((Envoy)parameter.Parameter, (viewModel, editSite) => ShowMemberOverrideDialogAndAddSelectedMembersAsync(viewModel, editSite).IgnoreAwait());
        }

        protected override bool CanAddOverride(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var envoy = (Envoy)parameter.Parameter;
            // Besides being editable, the class must have base methods that can be overridden.
            return CanEdit(envoy) && ClassEditorMemberCreationCommands.HasBaseMethods(GetClass(envoy));
        }

        protected override void AddMemberProperty(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            AddNewMemberPropertyAndSelectNameForEdit(GetClass((Envoy)parameter.Parameter));
        }

        protected override bool CanAddMemberProperty(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var envoy = (Envoy)parameter.Parameter;
            // Properties are offered only when the editable definition is a class.
            return CanEdit(envoy) && GetClass(envoy).IsClass;
        }
    }
}
