using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using ParameterCallDirection = NationalInstruments.SourceModel.ParameterCallDirection;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Contains helper methods for <see cref="CompileSignatureParameter"/>.
    /// </summary>
    public static class CompileSignatureParameterHelper
    {
        /// <summary>
        /// Gets the input and output vars for this graph.
        /// </summary>
        /// <param name="dfirRoot">The Dfir root to use when finding the list of parameters from which to constructed the
        /// <see cref="CompileSignatureParameter"/> list.</param>
        /// <returns>A collection of the parameters for the IG BD.</returns>
        public static IList<CompileSignatureParameter> GetParameters(this DfirRoot dfirRoot)
        {
            // The capacity is an upper bound, because data items with no connector pane
            // configuration are filtered out below.
            var interfaceData = new List<CompileSignatureParameter>(dfirRoot.DataItems.Count);

            // Only items placed on the connector pane become parameters, so the result has inputs
            // first, then outputs, then in-outs, each group in connector pane index order.
            var sortedDataItems = dfirRoot.DataItems
                .Where(p => p.ConnectorPaneConfiguration != DataItemConnectorPaneConfiguration.None)
                .OrderByDirectionThenByCallIndex();

            foreach (var item in sortedDataItems)
            {
                // Each parameter's call index is the item's connector pane index, so the order
                // here matches the order of GetCompileParameters for the same signature.
                var parameter = item.ConvertToParameter();
                interfaceData.Add(parameter);
            }

            return interfaceData;
        }

        /// <summary>
        /// Gets the input and output vars for this graph.
        /// </summary>
        /// <param name="functionType">The function type to use when finding the list of parameters from which to constructed the
        /// <see cref="CompileSignatureParameter"/> list.</param>
        /// <returns>A collection of the parameters for the IG BD.</returns>
        public static IEnumerable<CompileSignatureParameter> GetCompileParameters(this ValriTor functionType)
        {
            var parameters = new List<CompileSignatureParameter>();

            // Get the parameters from the function type, which will contain the correct context
            // from the caller.  This is needed because the source GObj may have a different
            // set of parameters and types than what the function prototype specifies.
            foreach (ValriTor parameter in functionType.GetParameters())
            {
                // The call index is computed against the whole function type rather than taken
                // from the parameter alone.
                parameters.Add(new CompileSignatureParameter(
                    parameter.GetName(),
                    functionType.GetUserVisibleParameterName(parameter),
                    parameter.GetDataType(),
                    parameter.GetInputParameterPassingRule(),
                    parameter.GetOutputParameterPassingRule(),
                    ParameterCallIndex.GetCallIndex(functionType, parameter)));
            }

            // Parameters are returned in the same direction-then-index order as GetParameters, so
            // both paths produce comparable signatures.
            return OrderByDirectionThenByCallIndex(parameters);
        }

        #region Helper Methods

        /// <summary>
        /// Converts the specified <see cref="DataItem"/> to a <see cref="CompileSignatureParameter"/>.
        /// </summary>
        public static CompileSignatureParameter ConvertToParameter(this DataItem item)
        {
            return new CompileSignatureParameter(item.ConnectorPaneName,
                                                 item.Name,
                                                 item.DataType,
                                                 item.ConnectorPaneInputPassingRule,
                                                 item.ConnectorPaneOutputPassingRule,
                                                 item.ConnectorPaneIndex);
        }

        /// <summary>
        /// Sorts the provided list by call direction of ins first, then outs, then inouts.
        /// </summary>
        public static IEnumerable<DataItem> OrderByDirectionThenByCallIndex(this IEnumerable<DataItem> list)
        {
            // first, order by direction.
            Func<DataItem, int> orderByDirection =
            item =>
            {
                // Anything that is neither in nor out, such as an in-out, falls through to rank 3
                // and sorts last.
                ParameterCallDirection callDirection = item.ConnectorPaneConfiguration.ConvertToCallDirection();
                if (callDirection.IsIn())
                {
                    return 1;
                }
                else if (callDirection.IsOut())
                {
                    return 2;
                }

                // OrderBy is a stable sort, so items with equal direction and index keep their
                // source order.
                return 3;
            };

            // order by call index (connector pane index) next.

            return list.OrderBy(orderByDirection).ThenBy(x => x.ConnectorPaneIndex);
        }

        /// <summary>
        /// Sorts the provided list by call direction of ins first, then outs, then inouts.
        /// </summary>
        public static IEnumerable<CompileSignatureParameter> OrderByDirectionThenByCallIndex(this IEnumerable<CompileSignatureParameter> list)
        {
            // first, order by direction.
            Func<CompileSignatureParameter, int> orderByDirection =
                    parameter => parameter.IsIn ? 1 : parameter.IsOut ? 2 : 3;

            // order by call index (connector pane index) next.

            return list.OrderBy(orderByDirection).ThenBy(x => x.CallIndex);
        }

        #endregion
    }
}
