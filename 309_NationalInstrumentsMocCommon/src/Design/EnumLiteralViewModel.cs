/*
 * View model for an enum constant on the diagram, built on the selector literal view model. It
 * holds the literal's enum behavior from construction and uses it to convert a chosen data type
 * option into a new enum type. It draws an enum selector background, with a type-definition
 * overlay when the element is linked to one. It adds representation and item-editing commands to
 * the configuration pane, and a type picker to the context menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.Design
{
    public class EnumLiteralViewModel : SelectorLiteralViewModel
    {
        private readonly EnumBehavior _enumModel;
        public EnumLiteralViewModel(ILiteralModel literal)
            : base(literal)
        {
            // The cast with "as" gives null when the behavior is not an EnumBehavior, and
            // GetDataType reads this field, so it expects an enum-backed literal.
            _enumModel = ((Literal) literal).ModelBehavior as EnumBehavior;
        }

        public override Thickness ContentMargin => new Thickness(12, 1, 5, 1);

        public override IEnumerable<NineGridData> NineGridRenderData
        {
            get
            {
                yield return GetSelectorBackgroundNineGridData("EnumConstant");
                if (TypeDefinitionHelpers.IsConnectedToTypeDefinition(Element))
                {
                    yield return TypeDefinitionImageData;
                }
            }
        }

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            // The using declaration keeps the configuration pane content open until the method
            // ends, so both groups below are added inside it.
            using var configPaneContent = context.AddConfigurationPaneContent();
            using (context.AddGroup(ConfigurationPaneCommands.RepresentationGroupCommand))
            {
                var dataTypeCommand = LiteralCommands.EnumLiteralDataTypeCommand;
                // The same data type command is shown both as a pane type picker and as a
                // drop-down header picker.
                context.AddTypePicker(dataTypeCommand);
                context.AddDropDownHeaderTypePicker(dataTypeCommand);
            }

            using (context.AddGroup(ConfigurationPaneCommands.ItemsGroupCommand))
            {
                // The items editor appears only for a single selection, with its value column
                // hidden.
                if (context.Selection.HasExactly(1))
                {
                    context.Add(EditSelectorValuesCommand, new SelectorItemsEditorVisualFactory
                    {
                        ShowValueColumn = false
                    });
                }
            }
        }

        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // Enums linked to a type definition get no type picker from the context menu.
            if (!TypeDefinitionHelpers.IsConnectedToTypeDefinition(Model as Element))
            {
                var selectorLiteralViewModels = args.Selection.OfType<SelectorLiteralViewModel>();
                // The selection must hold at least one selector literal, and the menu must carry
                // the Editing keyword.
                if (selectorLiteralViewModels.Any() && args.CurrentKeywords.Contains((BindingKeyword)"Editing"))
                {
                    args.AddContextMenuTypePicker(LiteralCommands.EnumLiteralDataTypeCommand, EditSite);
                }
            }
        }

        public override ValriTor SelectedDataType => (Model as Literal).DataType.GetDataType();

        protected override ValriTor GetDataType(DataTypeOption dataTypeOption)
        {
            // The new type comes from the enum behavior's current value type combined with the
            // data type of the chosen option.
            return SelectorHelpers.ConvertEnumType(_enumModel, _enumModel.ValueType, dataTypeOption.DataType);
        }
    }
}
