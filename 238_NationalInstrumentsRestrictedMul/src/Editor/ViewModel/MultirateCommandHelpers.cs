using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
    /// <summary>
    /// Shared helpers for selection-relay configuration commands. The CanExecute side loads a
    /// command parameter from the selected nodes, and the Execute side writes the parameter back to
    /// every selected node of the target type in a single transaction.
    /// </summary>
    public static class MultirateCommandHelpers
    {
        /// <summary>
        /// Executes a transaction that changes the configuration value of one or more nodes.
        /// </summary>
        /// <typeparam name="TNode">The type of Node for which the command can be executed.</typeparam>
        /// <typeparam name="TValue">The type of the value being changed.</typeparam>
        public static void TransactConfigurationValueChange<TNode, TValue>(
            this ICommandParameter parameter,
            IEnumerable<IViewModel> viewModels,
            Func<TNode, TValue> valueGetter,
            Action<TNode, TValue> valueSetter)
            where TNode : Element
            where TValue : IComparable
        {
            // Forwards with a null edit site, so command content is not refreshed after the change
            // on this path.
            TransactConfigurationValueChange<TNode, TValue>(parameter, viewModels, valueGetter, valueSetter, null);
        }

        /// <summary>
        /// Executes a transaction that changes the configuration value of one or more nodes.
        /// </summary>
        /// <typeparam name="TNode">The type of Node for which the command can be executed.</typeparam>
        /// <typeparam name="TValue">The type of the value being changed.</typeparam>
        public static void TransactConfigurationValueChange<TNode, TValue>(
            ICommandParameter parameter,
            IEnumerable<IViewModel> viewModels,
            Func<TNode, TValue> valueGetter,
            Action<TNode, TValue> valueSetter,
            DocumentEditSite site)
            where TNode : Element
            where TValue : IComparable
        {
            // Get the new value for the property
            TValue newValue = (TValue)((IValueCommandParameter)parameter).Value;
            // The cast above throws unless the parameter is an IValueCommandParameter holding a
            // TValue. A null Value also throws when TValue is a value type such as uint. No
            // resolver is passed, so nodes come from each view model's Model, filtered by type.
            TransactConfigurationValueChange(
                newValue,
                viewModels,
                null,
                valueGetter,
                valueSetter,
                site);
        }

        /// <summary>
        /// Executes a transaction that changes the configuration value of one or more nodes.
        /// </summary>
        /// <typeparam name="TNode">The type of Node for which the command can be executed.</typeparam>
        /// <typeparam name="TValue">The type of the value being changed.</typeparam>
        public static void TransactConfigurationValueChange<TNode, TValue>(
            TValue newValue,
            IEnumerable<IViewModel> viewModels,
            Func<TNode, TValue> valueGetter,
            Action<TNode, TValue> valueSetter,
            DocumentEditSite site = null)
            where TNode : Element
            where TValue : IComparable
        {
            // A null resolver selects the model-type filter, so view models whose Model is not a
            // TNode are skipped.
            TransactConfigurationValueChange(
                newValue,
                viewModels,
                null,
                valueGetter,
                valueSetter,
                site);
        }

        /// <summary>
        /// Executes a transaction that changes the configuration value of one or more nodes.
        /// </summary>
        /// <typeparam name="TNode">The type of Node for which the command can be executed.</typeparam>
        /// <typeparam name="TValue">The type of the value being changed.</typeparam>
        public static void TransactConfigurationValueChange<TNode, TValue>(
            TValue newValue,
            IEnumerable<IViewModel> viewModels,
            Func<IViewModel, TNode> nodeResolverFunc,
            Func<TNode, TValue> valueGetter,
            Action<TNode, TValue> valueSetter,
            DocumentEditSite site)
            where TNode : Element
            where TValue : IComparable
        {
            // Filter down the set of nodes we want to change by
            // ruling out ones that already have the appropriate value
            var nodesToModify =
                (nodeResolverFunc != null
                    ? (from viewModel in viewModels
                       select nodeResolverFunc(viewModel))
                      .Where(node => node != null)
                    : from viewModel in viewModels
                      let model = viewModel.Model
                      where model is TNode
                      select model as TNode)
                .Where(node => !valueGetter(node).Equals(newValue))
                .ToArray();

            // Only execute a transaction if there are actual changes
            if (nodesToModify.IsEmpty())
            {
                // This returns early for an empty selection, for a selection with no TNode, or
                // when every node already holds newValue. In those cases no empty transaction
                // reaches the undo stack.
                return;
            }

            // All changed nodes share one transaction, so a single undo reverts the whole
            // multi-selection. Nodes that already hold the value are left out. For example, if
            // three nodes hold 2, 2 and 5 and the new value is 5, only the first two are modified.
            nodesToModify.TransactOnElements(
                "Configuration Value Change",
                node => valueSetter(node, newValue));

            if (site != null)
            {
                // Re-reads command content after the write when a site is supplied.
                site.RefreshCommandContent();
            }
        }

        /// <summary>
        /// Executes a transaction that changes the configuration check value of one or more nodes.
        /// </summary>
        /// <typeparam name="TNode">The type of Node for which the command can be executed.</typeparam>
        public static void TransactConfigurationCheckedChange<TNode>(
            ICommandParameter parameter,
            IEnumerable<IViewModel> viewModels,
            Action<TNode, bool> valueSetter)
            where TNode : Element
        {
            // Falls back to false when the parameter carries no checked state.
            bool isChecked = CheckableCommandParameter.IsCheckedOrDefault(parameter, false);

            // Unlike the value overloads, no node is skipped for already holding the state, so
            // every TNode in the selection is set.
            var nodesToModify =
                (from viewModel in viewModels
                 let model = viewModel.Model
                 where model is TNode
                 select model as TNode).ToArray();

            // Only execute a transaction if there are actual changes
            if (!nodesToModify.Any())
            {
                // Only a selection with no TNode reaches this return.
                return;
            }

            // One transaction for all nodes, so a single undo reverts them together.
            nodesToModify.TransactOnElements(
                "Configuration Value Change",
                node => valueSetter(node, isChecked));
        }

        /// <summary>
        /// Sets the parameter value for a single command.
        /// </summary>
        /// <typeparam name="TNode">The type of element for which this command will be active.</typeparam>
        /// <param name="parameter">The command parameter that will be set.</param>
        /// <param name="viewModels">The view models from which the property value will be extracted.</param>
        /// <param name="valueFunc">The delegate that gets the value of a node.</param>
        public static void SetParameterValue<TNode>(
                        this ICommandParameter parameter,
                        IEnumerable<IViewModel> viewModels,
                        Func<TNode, object> valueFunc)
                        where TNode : class
        {
            // Models that are not TNode are ignored. If none remain, the parameter keeps whatever
            // value it already had.
            var commandNodes = viewModels.Select(vm => vm.Model).OfType<TNode>().ToArray();

            if (commandNodes.Any())
            {
                ((IValueCommandParameter)parameter).Value = EnumerableHelper.GetCommonItem(commandNodes, valueFunc);
            }
        }

        /// <summary>
        /// Sets the parameter value for a single command.
        /// </summary>
        /// <typeparam name="TNode">The type of element for which this command will be active.</typeparam>
        /// <param name="parameter">The command parameter that will be set.</param>
        /// <param name="viewModels">The view models from which the property value will be extracted.</param>
        /// <param name="nodeResolverFunc">The delegate that resolves the node of a view model.</param>
        /// <param name="valueFunc">The delegate that gets the value of a node.</param>
        public static void SetParameterValue<TNode>(
                ICommandParameter parameter,
                IEnumerable<IViewModel> viewModels,
                Func<IViewModel, TNode> nodeResolverFunc,
                Func<TNode, object> valueFunc)
                where TNode : class
        {
            // The resolver decides which node stands for each view model, and its results are
            // passed on without a type or null filter.
            var commandNodes = (from viewModel in viewModels
                                select nodeResolverFunc(viewModel)).ToArray();

            // With no filtering, the parameter is left untouched only when the selection itself is
            // empty.
            if (commandNodes.Any())
            {
                ((IValueCommandParameter)parameter).Value = EnumerableHelper.GetCommonItem(commandNodes, valueFunc);
            }
        }

        /// <summary>
        /// Sets the parameter checked state for a single command.
        /// </summary>
        /// <typeparam name="TNode">The type of element for which this command will be active.</typeparam>
        /// <param name="parameter">The command parameter that will be set.</param>
        /// <param name="viewModels">The view models from which the property value will be extracted.</param>
        /// <param name="valueFunc">The delegate that gets the checked value of a node.</param>
        public static void SetParameterChecked<TNode>(
                        ICommandParameter parameter,
                        IEnumerable<IViewModel> viewModels,
                        Func<TNode, bool> valueFunc)
                        where TNode : class
        {
            // Models that are not TNode are ignored. If none remain, IsChecked keeps its previous
            // state.
            var commandNodes = viewModels.Select(vm => vm.Model).OfType<TNode>().ToArray();

            if (commandNodes.Any())
            {
                ((ICheckableCommandParameter)parameter).IsChecked =
                    commandNodes.GetCommonValue(valueFunc);
            }
        }

        /// <summary>
        /// Determines whether all selected nodes satisfy a given condition.
        /// </summary>
        /// <typeparam name="TNode">The type of element for which this command will be active.</typeparam>
        /// <param name="viewModels">The nodes which are going to be checked.</param>
        /// <param name="conditionFunc">The delegate that defines the condition that must be met</param>
        public static bool AllNodesMeetCondition<TNode>(
                IEnumerable<IViewModel> viewModels,
                Func<TNode, bool> conditionFunc)
                where TNode : class
        {
            var commandNodes = viewModels.Select(vm => vm.Model).OfType<TNode>().ToArray();
            // Models of other types are dropped before the check, so they neither pass nor fail
            // the condition.
            return commandNodes.GetCommonBoolean(conditionFunc);
        }
    }
}
