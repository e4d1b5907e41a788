/*
 * Registers the menu designer's view model factories for MenuDocumentEditControl, mapping each
 * menu source model type to the view model that edits it.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.PanelCommon.Design
{
    [PartMetadata("RootContainer", MenuContainer.PACKED_CLASS_NAME)]
    [ExportProvideViewModels(typeof(MenuDocumentEditControl), "NationalInstruments.PanelCommon.SourceModel")]
    internal sealed class MenuViewModelProvider : ViewModelProvider
    {
        /// <inheritdoc />
        protected override void AddSupportedModels()
        {
            AddSupportedModel<MenuModel>(e => new MenuViewModel(e));
            // Items and separators get distinct view model types, which SwitchToType relies on
            // when it casts to UserDefinedMenuItemViewModel.
            AddSupportedModel<UserDefinedMenuItemModel>(e => new UserDefinedMenuItemViewModel(e));
            AddSupportedModel<MenuSeparatorModel>(e => new MenuSeparatorViewModel(e));

            // The definition root gets its own view model alongside the menu types.
            AddSupportedModel<MenuDefinition>(e => new MenuDefinitionViewModel(e));
        }
    }
}
