/*
 * Builds the configuration pane for tag data-comms items, either for IO name constants or for data
 * accessors and name controls, and lists the element types the tag picker offers. The isIOConstant
 * flag decides which variant of each command is added. The element-type check box appears only for
 * the non-constant case, and the array-size settings appear only when conditional readiness is
 * allowed. Interface check boxes come from a label-to-type map for the model's type and are
 * filtered by the two predicates below PopulateContext.
 */
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.Resources;
using System;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Restricted.DataComms.VI.Design.Commands.Helpers
{
    internal class TagCommandHelper
    {
        private static readonly Lazy<ValriTor[]> _possibleDataTypeLazy = new Lazy<ValriTor[]>(
            () => new[]
            {
                PFTypes.String,
                PFTypes.Boolean
            });

        public static void PopulateContext(
            DataCommsRightRailBaseModel model,
            ICommandPresentationContext context,
            bool isIOConstant)
        {
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(MocCommonCommands.SettingsRibbonGroupCommand))
            {
                // Data type advanced settings

                if (!isIOConstant)
                {
                    // IO name constants get no element-type check box.
                    context.Add(GenericParameterCommand.Command);
                }
                context.Add(
                    isIOConstant ? DataTypeShapeCommand.CommandIONameConstant :
                        DataTypeShapeCommand.CommandDataAccessorAndNameControl,
                    ChoiceComboBoxFactory.ForConfigurationPane);

                // The auto-size and array-size controls are added only when conditional code
                // readiness is allowed.
                if (CodeReadinessSupport.AllowReadiness(CodeReadiness.Conditionally))
                {
                    context.Add(
                        isIOConstant ? AutoSizeArrayCommand.CommandIONameConstant : AutoSizeArrayCommand.Command,
                        CheckBoxFactory.ForConfigurationPane);
                    context.Add(
                        isIOConstant ? ArraySizeCommand.CommandIONameConstant : ArraySizeCommand.Command,
                        new NumericTextBoxFactory(PFTypes.UInt32, NationalInstruments.Controls.Range.Create<uint>(1, int.MaxValue)));
                }
                context.Add(CommandHelpers.SeparatorItem);

                // Data type picker
                TypePickerHelpers.AddTypePicker(
                    context,
                    DataTypePickerCommand.GetDataTypeCommandByRightRailModel(
                        model.GetType()));
                model.RegisterService();

                // Define Tag Interface specific configurations
                using (context.AddGroup(TagInterfaceChecksCommand.GroupCommand))
                {
                    // Each key is a localized label; it is used for filtering and is also passed
                    // as the command parameter, so the label identifies the interface to toggle.
                    foreach (var kvp in
                        TagInterfaceChecksCommand.GetLabelToTypeDictionary(model.ModelDataType))
                    {
                        // An entry is skipped if either predicate is false; for example, Read on
                        // an IO constant without conditional readiness is left out.
                        if (EntryIsNotReadWrite(kvp.Key, isIOConstant) && EntryIsNotDeterministicAccess(kvp.Key))
                        {
                            context.Add(
                                (isIOConstant ? TagInterfaceChecksCommand.CommandIONameLiteral(kvp.Key) :
                                    TagInterfaceChecksCommand.CommandDataAccessorAndNameControl(kvp.Key)).SetParameter(
                                        kvp.Key),
                                CheckBoxFactory.ForConfigurationPane);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// False only when the name is the Read or Write label, the item is an IO constant and
        /// conditional readiness is off. Example: Read with isIOConstant true and readiness off
        /// gives false; any non-constant item gives true.
        /// </summary>
        private static bool EntryIsNotReadWrite(string name, bool isIOConstant)
        {
            return !(name == LocalizedStrings.ReadType || name == LocalizedStrings.WriteType)
                    || !isIOConstant
                    || CodeReadinessSupport.AllowReadiness(CodeReadiness.Conditionally);
        }

        private static bool EntryIsNotDeterministicAccess(string name)
        {
            // The deterministic-access entry passes only when its feature toggle is on; every
            // other name passes.
            return name != LocalizedStrings.DeterministicAccessType || DataCommsFeatureToggles.IsDeterministicAccessEnabled;
        }

        public static ValriTor[] PossibleDataType => _possibleDataTypeLazy.Value;

        public static bool IsSupportedEndpoint(ValriTor type)
        {
            return TagInterfaces.IsTagEndpoint(type);
        }
        /// <summary>
        /// Unlike IsSupportedEndpoint, this also accepts tag configuration types.
        /// </summary>
        public static bool IsSupportedEndpointAndConfiguration(ValriTor type)
        {
            return TagInterfaces.IsTagEndpoint(type) || TagInterfaces.IsTagConfiguration(type);
        }

    }
}
