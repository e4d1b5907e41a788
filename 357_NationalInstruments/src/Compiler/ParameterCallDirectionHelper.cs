using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using ParameterCallDirection = NationalInstruments.SourceModel.ParameterCallDirection;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Helper class for conversions between the <see cref="ParameterCallDirection"/> enum and <see cref="DataItemConnectorPaneConfiguration"/> enum.
    /// </summary>
    public static class ParameterCallDirectionHelper
    {
        /// <summary>
        /// Converts the specified <see cref="DataItemConnectorPaneConfiguration"/> to the matching <see cref="ParameterCallDirection"/>.
        /// </summary>
        /// <param name="dfirDataItemParameterConfiguration">The data item pane configuration to convert.</param>
        /// <returns>An equivalent <see cref="ParameterCallDirection"/></returns>
        public static ParameterCallDirection ConvertToCallDirection(this DataItemConnectorPaneConfiguration dfirDataItemParameterConfiguration)
        {
            // One-to-one mapping; any value not listed, including a combination of flags, throws
            // instead of being guessed.
            switch (dfirDataItemParameterConfiguration)
            {
                case DataItemConnectorPaneConfiguration.Input:
                    return ParameterCallDirection.Input;
                case DataItemConnectorPaneConfiguration.Output:
                    return ParameterCallDirection.Output;
                case DataItemConnectorPaneConfiguration.InputOutput:
                    return ParameterCallDirection.Passthrough;
                case DataItemConnectorPaneConfiguration.None:
                    return ParameterCallDirection.None;
                default:
                    throw new ArgumentOutOfRangeException(nameof(dfirDataItemParameterConfiguration));
            }
        }

        /// <summary>
        /// Converts the specified <see cref="ParameterCallDirection"/> to the matching <see cref="DataItemConnectorPaneConfiguration"/>.
        /// </summary>
        /// <param name="parameterCallDirection">The parameter call direction to convert.</param>
        /// <returns>An equivalent <see cref="DataItemConnectorPaneConfiguration"/></returns>
        public static DataItemConnectorPaneConfiguration ConvertToDataItemConnectorPaneConfiguration(this ParameterCallDirection parameterCallDirection)
        {
            // Inverse of ConvertToCallDirection; each listed case round-trips exactly.
            switch (parameterCallDirection)
            {
                case ParameterCallDirection.Input:
                    return DataItemConnectorPaneConfiguration.Input;
                case ParameterCallDirection.Output:
                    return DataItemConnectorPaneConfiguration.Output;
                case ParameterCallDirection.Passthrough:
                    return DataItemConnectorPaneConfiguration.InputOutput;
                case ParameterCallDirection.None:
                    return DataItemConnectorPaneConfiguration.None;
            }

            // Reached for any unlisted value, for example a combined flag value other than InOut.
            throw new ArgumentOutOfRangeException(nameof(parameterCallDirection));
        }

        /// <summary>
        /// Returns true if the given <see cref="ParameterCallDirection"/>
        /// should be considered as an input to a function.
        /// </summary>
        /// <summary>
        /// Gets the direction of the terminal of a parameter on a node that calls it (351's VI merge script makes its method
        /// call's terminals so): an input, an output, both for a passthrough, unknown for none.
        /// </summary>
        /// <param name="parameterCallDirection">The parameter's call direction.</param>
        /// <returns>The terminal's direction.</returns>
        public static NationalInstruments.SourceModel.Direction ParameterCallDirectionToDirection(this ParameterCallDirection parameterCallDirection)
        {
            switch (parameterCallDirection)
            {
                case ParameterCallDirection.Input:
                    return NationalInstruments.SourceModel.Direction.Input;
                case ParameterCallDirection.Output:
                    return NationalInstruments.SourceModel.Direction.Output;
                case ParameterCallDirection.Passthrough:
                    return NationalInstruments.SourceModel.Direction.InputOutput;
                default:
                    return NationalInstruments.SourceModel.Direction.Unknown;
            }
        }

        public static bool IsIn(this ParameterCallDirection direction)
        {
            // Bit test, so InOut counts as an input as well as an output; None is never an input.
            return ((direction & ParameterCallDirection.Input) != ParameterCallDirection.None);
        }

        /// <summary>
        /// Returns true if the given <see cref="ParameterCallDirection"/>
        /// should be considered as an output of a function.
        /// </summary>
        public static bool IsOut(this ParameterCallDirection direction)
        {
            // Bit test, so InOut counts as an output as well; None is never an output.
            return ((direction & ParameterCallDirection.Output) != ParameterCallDirection.None);
        }
    }
}
