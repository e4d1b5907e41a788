/*
 * Fills a shell drop-down button with commands that add members (functions, accessors,
 * template-based functions, overrides and properties) to the type definition open in a class
 * editor, by overriding the hooks of a generic base class. The static AddMemberCreationCommands
 * builds an instance bound to one drop-down and one view model, then asks the base to emit its
 * commands; the base calls back into AddMemberCreationCommand and AddMemberCreationCommandSubgroup
 * to place them. The Can* checks here require an editable definition and no more than one selected
 * member row. The execute methods take the view model and creator from the command parameter, then
 * either add a member at once or start a dialog or template flow that is not awaited.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// FP specific overrides of member creation commands.
    /// </summary>
    internal sealed class ClassEditorMemberCreationCommands : MemberCreationCommands<TypeDefinitionViewModel>
    {
        /// <summary>
        /// Receives every command and subgroup header this instance creates; it is set once in the
        /// constructor.
        /// </summary>
        private readonly ShellDropDownButton _dropDownButton;

        /// <summary>
        /// Private, so instances are only made through the static AddMemberCreationCommands entry
        /// point.
        /// </summary>
        private ClassEditorMemberCreationCommands(ShellDropDownButton dropDownButton, IEnumerable<ITypeDefinitionMemberCreator> memberCreators,
            TypeDefinitionViewModel viewModel)
            : base(memberCreators)
        {
            _dropDownButton = dropDownButton;
            TypeDefinitionViewModel = viewModel;
        }

        /// <summary>
        /// The base places this object into command parameters, so every command built by this
        /// instance targets the same view model.
        /// </summary>
        protected override TypeDefinitionViewModel ClassGTypeObjectForCommandParameter => TypeDefinitionViewModel;

        private TypeDefinitionViewModel TypeDefinitionViewModel { get; }

        protected override void AddMemberCreationCommand(ICommandEx command)
        {
            // Top-level commands go straight onto the drop-down, in the order the base supplies
            // them.
            _dropDownButton.AddItem(command);
        }

        protected override void AddMemberCreationCommandSubgroup(string subGroupUniqueId, string subGroupLabel,
            IEnumerable<ICommandEx> memberCreationCommands)
        {
            // The header command has no execute or can-execute handler; it only serves as the
            // parent menu item for the subgroup's commands.
            var subGroupHeader = PopupMenuItem.Create(new ShellRelayCommand
            {
                UniqueId = subGroupUniqueId,
                LabelTitle = subGroupLabel,
            });

            _dropDownButton.AddItem(subGroupHeader);
            foreach (ICommandEx memberCreationCommand in memberCreationCommands)
            {
                var command = PopupMenuItem.Create(memberCreationCommand);
                subGroupHeader.AddItem(command);
                // Each child in a subgroup is wrapped in a new popup menu item, so its command
                // parameter is attached here to the document editor's edit site; commands added
                // through AddMemberCreationCommand get no such call.
                SelectionCommandParameter.Attach(command, command.CommandParameter, null, TypeDefinitionViewModel.DocumentEditor.EditSite, false);
            }
        }

        /// <summary>
        /// Entry point: it creates a short-lived instance and lets the base enumerate the creators
        /// into the drop-down.
        /// </summary>
        public static void AddMemberCreationCommands(IEnumerable<ITypeDefinitionMemberCreator> memberCreators,
            ShellDropDownButton dropDownButton, TypeDefinitionViewModel viewModel)
        {
            var classEditorMemberCreationCommands =
                 new ClassEditorMemberCreationCommands(dropDownButton, memberCreators, viewModel);
            classEditorMemberCreationCommands.AddMemberCreationCommands();
        }

        protected override void AddMemberAccessor(ICommandParameter parameter, ICompositionHost host,
            DocumentEditSite site)
        {
            var classViewModel = GetGTypeObjectFromMocSpecificCommandParameter(parameter);
            var memberCreator = GetMemberCreatorFromMocSpecificCommandParameter(parameter);
            // IgnoreAwait lets the command handler return while the accessor dialog is still
            // running.
            ShowMemberAccessorDialogAndAddSelectedAccessorsAsync(classViewModel, memberCreator, site,
                RenameMemberLocation.RenameInDocumentTab).IgnoreAwait();
        }

        protected override bool CanAddMemberAccessor(ICommandParameter parameter, ICompositionHost host,
            DocumentEditSite site)
        {
            var viewModel = GetGTypeObjectFromMocSpecificCommandParameter(parameter);
            // Example: an editable class with zero or one selected row but no fields gives false,
            // because the accessor dialog needs at least one field to offer.
            if (viewModel.CanEditTypeDefinition())
            {
                if (!IsSingleRowOrNoRowSelected(viewModel))
                {
                    return false;
                }
                // The data type comes from a cache when it is present, otherwise it is built from
                // the type definition.
                var valritor = TypeDefinitionHelpers.GetDataTypeFromCacheOrCreate(viewModel.TypeDefinition);
                return PFTypes.IsUserDefinedClass(valritor) && valritor.GetFields().Any();
            }
            return false;
        }

        protected override void AddFromDynamicTemplate(ICommandParameter parameter, ICompositionHost host,
            DocumentEditSite site)
        {
            var classViewModel = GetGTypeObjectFromMocSpecificCommandParameter(parameter);
            var memberCreator = GetMemberCreatorFromMocSpecificCommandParameter(parameter);
            // Passing true selects dynamic dispatch; AddFromStaticTemplate passes false for the
            // same flow.
            AddMemberFromDispatchTemplateAsync(classViewModel, memberCreator, site, true).IgnoreAwait();
        }

        protected override void AddFromStaticTemplate(ICommandParameter parameter, ICompositionHost host,
            DocumentEditSite site)
        {
            var classViewModel = GetGTypeObjectFromMocSpecificCommandParameter(parameter);
            var memberCreator = GetMemberCreatorFromMocSpecificCommandParameter(parameter);
            AddMemberFromDispatchTemplateAsync(classViewModel, memberCreator, site, false).IgnoreAwait();
        }

        protected override void AddMemberFunction(ICommandParameter parameter, ICompositionHost host,
            DocumentEditSite site)
        {
            var viewModel = GetGTypeObjectFromMocSpecificCommandParameter(parameter);
            var memberCreator = GetMemberCreatorFromMocSpecificCommandParameter(parameter);
            // Unlike the template and accessor paths, this runs synchronously and is not wrapped
            // in a busy state.
            AddNewMemberFunction(viewModel, memberCreator);
        }

        protected override bool CanAddMemberFunction(ICommandParameter parameter, ICompositionHost host,
            DocumentEditSite site)
        {
            var viewModel = GetGTypeObjectFromMocSpecificCommandParameter(parameter);
            return viewModel.CanEditTypeDefinition() && IsSingleRowOrNoRowSelected(viewModel);
        }

        protected override void AddOverride(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // This casts the raw parameter directly instead of using the command-parameter
            // helpers, so the parameter must already be the view model itself.
            var viewModel = (TypeDefinitionViewModel)parameter.Parameter;
            ShowMemberOverrideDialogAndAddSelectedMembersAsync(viewModel, site).IgnoreAwait();
        }

        protected override bool CanAddOverride(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var viewModel = (TypeDefinitionViewModel)parameter.Parameter;

            // Overrides are offered only when some ancestor declares functions, as determined by
            // HasBaseMethods.
            return viewModel.CanEditTypeDefinition() && HasBaseMethods(viewModel.TypeDefinition) &&
                IsSingleRowOrNoRowSelected(viewModel);
        }

        protected override void AddMemberProperty(ICommandParameter parameter, ICompositionHost host,
            DocumentEditSite site)
        {
            var viewModel = (TypeDefinitionViewModel)parameter.Parameter;
            var typeDefinition = viewModel.TypeDefinition;
            // The selected row plays no part in where the property is added; selection only
            // affects whether the command is enabled.
            AddNewMemberPropertyAndSelectNameForEdit(typeDefinition);
        }

        protected override bool CanAddMemberProperty(ICommandParameter parameter, ICompositionHost host,
            DocumentEditSite site)
        {
            var viewModel = (TypeDefinitionViewModel)parameter.Parameter;
            // Unlike the other checks, properties additionally require the definition to be a
            // class.
            return viewModel.CanEditTypeDefinition() && viewModel.TypeDefinition.IsClass &&
                IsSingleRowOrNoRowSelected(viewModel);
        }

        internal static bool HasBaseMethods(TypeDefinition typeDefinition)
        {
            var valritor = TypeDefinitionHelpers.GetDataTypeFromCacheOrCreate(typeDefinition);
            // The result is true when any ancestor class or interface has at least one function
            // name. Example: a user-defined class whose ancestors declare no functions gives
            // false, and so does any type that is not a user-defined class.
            return PFTypes.IsUserDefinedClass(valritor)
                   && valritor.GetAllAncestorInterfacesAndClasses().Any(ancestor => ancestor.GetFunctionNames().Any());
        }

        /// <summary>
        /// MOC member commands can apply to either selection of a single row in the member table or a selection of 0 rows.  Not to more than a single row.
        /// </summary>
        /// <param name="typeDefinitionViewModel">The view model whose selection is being checked to determine whether member creation should apply.</param>
        /// <returns>True if creation of a new member should continue, false otherwise.</returns>
        static bool IsSingleRowOrNoRowSelected(TypeDefinitionViewModel typeDefinitionViewModel)
        {
            // The value -1 stands in when no member table exists, which makes the method return
            // false and disables the command.
            int selectedRowCount = -1;
            if (typeDefinitionViewModel.TypeDefinitionMemberSourceTableViewModel != null)
            {
                selectedRowCount = typeDefinitionViewModel.TypeDefinitionMemberSourceTableViewModel.SelectedRowCount;
            }
            // Two or more selected rows give false, and so does a missing table.
            return selectedRowCount == 1 || selectedRowCount == 0;
        }

        private async Task AddMemberFromDispatchTemplateAsync(TypeDefinitionViewModel classViewModel,
            ITypeDefinitionMemberCreator memberCreator, DocumentEditSite site, bool isDynamic)
        {
            // The busy state covers the whole awaited template flow and is released when it
            // completes or throws, because the using block disposes it.
            using (site.SetBusy())
            {
                await AddFromTemplateAsync(classViewModel, memberCreator, isDynamic);
            }
        }

        /// <summary>
        /// Add function or function accessor with a selected template to the typedef.
        /// Asks the user to decide the template name and data type template is applied to.
        /// </summary>
        /// <param name="viewModel">The view model of the typedef.</param>
        /// <param name="memberCreator">The member creator that will create a new member.</param>
        /// <param name="isDynamic">Whether to add a dynamic dispatch or a static dispatch</param>
        private Task AddFromTemplateAsync(TypeDefinitionViewModel viewModel,
            ITypeDefinitionMemberCreator memberCreator, bool isDynamic)
        {
            // This is null when nothing is selected or the selected row is not a property row; it
            // is passed on as the member to edit functions for.
            var memberToEditFunctionsFor = GetSelectedMemberProperty(viewModel);

            return AddFromTemplateAsync(viewModel.TypeDefinition, memberCreator,
                RenameMemberLocation.RenameInDocumentTab, isDynamic, memberToEditFunctionsFor);
        }

        /// <summary>
        /// Adds a function to a function accessor and dynamically switches on the accessor's selected data type to decide which
        /// subfunction to call. Function is renamed right after creation so the user can edit it immediately. Function accessors
        /// can only be added to properties.
        /// </summary>
        /// <param name="viewModel">The view model of the typedef.</param>
        /// <param name="memberCreator">The member creator that will create a new member.</param>
        private void AddNewMemberFunction(TypeDefinitionViewModel viewModel, ITypeDefinitionMemberCreator memberCreator)
        {
            // A null property is forwarded unchanged when no property row is selected.
            var memberProperty = GetSelectedMemberProperty(viewModel);

            var fileTypeInfo = memberCreator.FileTypeInfo;
            // Creators without file type info make this command do nothing.
            if (fileTypeInfo != null)
            {
                var newFunction = viewModel.TypeDefinition.AddNewMemberFunctionToProperty(
                fileTypeInfo.ModelDefinitionType, memberProperty, RenameMemberLocation.RenameInDocumentTab);

                EditDocumentAfterMemberCreation(newFunction);
            }
        }

        static TypeDefinitionMemberProperty GetSelectedMemberProperty(TypeDefinitionViewModel typeDefinitionViewModel)
        {
            // SingleOrDefault yields null for an empty selection and throws for more than one row;
            // the Can* checks limit callers to zero or one selected row. A selected row of another
            // kind also gives null through the as cast.
            var memberPropertyRowViewModel = typeDefinitionViewModel.TypeDefinitionMemberSourceTableViewModel.SelectedViewModels.SingleOrDefault() as
                    TypeDefinitionMemberPropertyRowViewModel;
            return memberPropertyRowViewModel?.MemberPropertyRowContent.MemberProperty;
        }
    }
}
