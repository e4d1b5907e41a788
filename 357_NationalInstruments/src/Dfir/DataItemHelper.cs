using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Helper class that converts either NIParameterPassingRule to DataItemConnectorPaneConfiguration,
    /// or a DataItemConnectorPaneConfiguration to an NIParameterPassingRule.
    /// </summary>
    public static class DataItemHelper
    {
        /// <summary>
        /// Maps NIParameterPassingRule to its corresponding ConnectorPaneConfiguration bit-field value.
        /// </summary>
        public static DataItemConnectorPaneConfiguration NIParameterPassingRuleToConnectorPaneConfiguration(NIParameterPassingRule inputRule, NIParameterPassingRule outputRule)
        {
            // Any rule other than DontCare counts as present, so DynamicDispatch counts as an
            // input or output too.
            var hasInput = inputRule != NIParameterPassingRule.DontCare;
            var hasOutput = outputRule != NIParameterPassingRule.DontCare;

            if (hasInput)
            {
                if (hasOutput)
                {
                    return DataItemConnectorPaneConfiguration.InputOutput;
                }
                else
                {
                    return DataItemConnectorPaneConfiguration.Input;
                }
            }
            else
            {
                if (hasOutput)
                {
                    return DataItemConnectorPaneConfiguration.Output;
                }
                else
                {
                    return DataItemConnectorPaneConfiguration.None;
                }
            }
        }

        /// <summary>
        /// Maps a DataItemConnectorPaneConfiguration type to an NIParameterPassingRule for the
        /// input role on the connector pane given the currently type of rule that is used by this data item.
        /// </summary>
        public static NIParameterPassingRule DataItemConnectorPaneConfigurationToInputParameterPassingRule(this DataItemConnectorPaneConfiguration configuration, NIParameterPassingRule defaultRule)
        {
            // defaultRule is used only when the configuration includes an input role; otherwise
            // the result is DontCare.
            switch (configuration)
            {
                case DataItemConnectorPaneConfiguration.None:
                case DataItemConnectorPaneConfiguration.Output:
                    return NIParameterPassingRule.DontCare;

                case DataItemConnectorPaneConfiguration.Input:
                case DataItemConnectorPaneConfiguration.InputOutput:
                    return defaultRule;
                
                default:
                    // Execution continues after the call and returns DontCare, in case the
                    // generator does not throw.
                    ExceptionGenerator.ArgumentOutOfRange(nameof(configuration));
                    return NIParameterPassingRule.DontCare;
            }
        }

        /// <summary>
        /// Maps a DataItemConnectorPaneConfiguration type to an NIParameterPassingRule for the
        /// output role on the connector pane given the currently type of rule that is used by this data item.
        /// </summary>
        public static NIParameterPassingRule DataItemConnectorPaneConfigurationToOutputParameterPassingRule(this DataItemConnectorPaneConfiguration configuration, NIParameterPassingRule defaultRule)
        {
            // Mirrors the input mapping: only configurations with an output role pass defaultRule
            // through.
            switch (configuration)
            {
                case DataItemConnectorPaneConfiguration.Input:
                case DataItemConnectorPaneConfiguration.None:
                    return NIParameterPassingRule.DontCare;
                    
                case DataItemConnectorPaneConfiguration.Output:
                case DataItemConnectorPaneConfiguration.InputOutput:
                    return defaultRule;

                default:
                    ExceptionGenerator.ArgumentOutOfRange(nameof(configuration));
                    return NIParameterPassingRule.DontCare;
            }
        }

        /// <summary>
        /// Maps a direction to the input role.
        /// </summary>
        public static NIParameterPassingRule DirectionToInputParameterPassingRule(this Direction direction, NIParameterPassingRule defaultRule)
        {
            // InOut takes the rule for both roles. Any other direction yields DontCare, the same
            // as not being on the connector pane.
            if (direction == Direction.Input || direction == Direction.InOut)
                return defaultRule;

            return NIParameterPassingRule.DontCare;
        }

        /// <summary>
        /// Maps a direction to the output role.
        /// </summary>
        public static NIParameterPassingRule DirectionToOutputParameterPassingRule(this Direction direction, NIParameterPassingRule defaultRule)
        {
            if (direction == Direction.Output || direction == Direction.InOut)
                return defaultRule;

            return NIParameterPassingRule.DontCare;
        }
    }
}
