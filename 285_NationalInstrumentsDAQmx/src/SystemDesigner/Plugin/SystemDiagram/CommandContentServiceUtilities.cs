namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    using NationalInstruments.Composition;
    using NationalInstruments.Core;
    using NationalInstruments.DAQmx.SystemDesigner.Controls;
    using NationalInstruments.DAQmx.SystemDesigner.SctWindow;
    using NationalInstruments.DataManagement;
    using NationalInstruments.DataManagement.Design;
    using NationalInstruments.MetaDiagram.SourceModel;
    using NationalInstruments.Shell;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemApi;
    using NationalInstruments.SystemApi.SystemManagement;
    using NationalInstruments.SystemDiagram.Design;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;

    /// <summary>
    /// Provides utilities for the <see cref="CommandContentService"/> class.
    /// </summary>
    internal static class CommandContentServiceUtilities
    {
        public static void DisplayConfigurationWindow(BaseWindow configWindow)
        {
            // The window is parented to the application's main window so it stays in front of that
            // window and opens modally over it.
            Window ownerWindow = Application.Current.MainWindow;
            configWindow.Owner = ownerWindow;
            configWindow.ShowModal(ownerWindow);
        }
        /// <summary>
        /// This function returns `True` for use in the `canExecute` property of a ribbon button where we want the button to be active regardless of system state or what the user has focused.
        /// </summary>
        /// <param name="parameter">Representing the command for which to check the possibilities of performing.</param>
        /// <param name="selection">The selected functions.</param>
        /// <param name="host">Represents the host environment for the tools.</param>
        /// <param name="site">Used when running a tool.</param>
        /// <returns>The value `True` under all circumstances</returns>

        public static bool CanExecuteAlwaysTrue(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Always returns true, so the button stays enabled whatever is selected or focused.
            return true;
        }

        /// <summary>
        /// Finds the single selected <see cref="IProcess"/> content.
        /// </summary>
        /// <param name="commandParameter">Possible ribbon bar parameter with <see cref="IProcess"/> content.</param>
        /// <param name="selection">The selection.</param>
        /// <returns>A single selected <see cref="IProcess"/> content item.</returns>
        public static IProcess FindSingleSelectedContent(this object commandParameter, IEnumerable<IViewModel> selection)
        {
            // A process passed directly from the ribbon takes precedence over the current
            // selection.
            if (commandParameter is IProcess process)
            {
                return process;
            }
            // Only the first selected item is checked. It is used only if it supplies system
            // content that is also an IProcess; otherwise, or when the selection is empty, the
            // result is null.
            var content = (selection.FirstOrDefault() as IProvideSystemDocumentContent)?.SystemModelContent as IProcess;
            return content;
        }
        /// <summary>
        /// Returns a reversed dictionary.
        /// </summary>
        /// <typeparam name="TKey">The key type.</typeparam>
        /// <typeparam name="TValue">The value type.</typeparam>
        /// <param name="original">The original dictionary.</param>
        /// <returns> Returns an inversed <see cref="IReadOnlyDictionary{TValue, TKey}"/>.</returns>
        public static IReadOnlyDictionary<TValue, TKey> Reverse<TKey, TValue>
            (this IReadOnlyDictionary<TKey, TValue> original)
        {
            // Each value becomes a key, so the values must be unique. A repeated value makes
            // Dictionary.Add throw ArgumentException. For example, {a:1, b:1} fails on the second
            // entry.
            var reversed = new Dictionary<TValue, TKey>();

            foreach (var item in original)
            {
                reversed.Add(item.Value, item.Key);
            }
            return reversed;
        }

        /// <summary>
        /// Gets the contrasting indices.
        /// </summary>
        /// <param name="valuesA">The values a.</param>
        /// <param name="valuesB">The values b.</param>
        /// <param name="comparer">The comparer.</param>
        /// <returns> Returns an <see cref="SortedSet{Int32}"/> of contrasting indices.</returns>
        public static SortedSet<int> GetContrastingIndices(double[] valuesA, double[] valuesB, DoubleEqualityComparer comparer)
        {
            // Yields each index where the two arrays differ under the comparer, sorted ascending
            // with no duplicates. The index range comes from valuesA, so valuesB must be at least
            // as long or indexing throws. Extra entries in valuesB are never compared. For
            // example, A = {1, 2, 3} and B = {1, 5, 3} give {1}. Two empty arrays give an empty
            // set.
            return new SortedSet<int>(Enumerable.Range(0, valuesA.Length).Where(i => !comparer.Equals(valuesA[i], valuesB[i])));
        }

        /// <summary>
        /// Performs the specified dynamic property operation parameterized by a type and the symbol holding the type.
        /// </summary>
        /// <typeparam name="T">Type to be used with dynamic property.</typeparam>
        /// <param name="content">The system model content.</param>
        /// <param name="symbol">The dynamic property symbol symbol.</param>
        /// <param name="values">The values.</param>
        /// <returns> Returns a task containing the execution logic.</returns>
        public static Task DeployListValues<T>(ISystemModelContent content, DynamicPropertySymbol symbol, List<T> values)
        {
            // The symbol must be a DynamicPropertySymbol<IReadOnlyList<T>> with the same T.
            // Otherwise the cast yields null and that null is passed on to the setter.
            return SystemDiagramCommandHelpers.SetValueOnContentAsync(content, symbol as DynamicPropertySymbol<IReadOnlyList<T>>, values.AsReadOnly());
        }

        /// <summary>
        /// Refreshes the given attributes of the discovered resource that matches the content.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <param name="attributeTags">The attributed tags.</param>
        /// <returns> Returns a <see cref="Task"/> to handle the execution logic.</returns>
        public static async Task RefreshAttributeDataAsync(ISystemModelContent content, AttributeTag[] attributeTags)
        {
            // Content with no matching discovered resource has nothing to refresh, so the method
            // returns without contacting the deployment manager.
            var discoveryContent = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(content);

            if (discoveryContent == null)
            {
                return;
            }

            try
            {
                var deploymentManager = content.Curator.Host.GetSharedExportedValue<IDeploymentManager>();
                // Captures attributeTags so the refresh passes the requested tags through the
                // deployment operation's fixed three-argument signature.
                Func<ISystemApiBackEnd, IDiscoveryResource, ISystemModelContent, Task<bool>> executePopulateRefresh = (backEnd, resource, thatContent) =>
                       ExecuteRefreshDataOperation(backEnd, resource, thatContent, attributeTags);

                // The boolean result is not inspected, so a refresh that returns no attributes
                // finishes quietly. Exceptions other than InvalidStateException still reach the
                // caller.
                var success = await deploymentManager.ExecuteAsync(
                            new DeploymentOperation<ISystemApiBackEnd, bool>(executePopulateRefresh),
                            discoveryContent);
            }
            catch (InvalidStateException)
            {
                // A refresh that meets an invalid state is acceptable and is ignored.
            }
        }

        public static void ShowCoercedPowerValues(
            this ConfigurationWindow window,
            SortedSet<int> coercedValuesIndices)
        {
            // The highlighted indices are expected to be the positions reported by
            // GetContrastingIndices, meaning the values the device changed from what was
            // requested.
            window.SetHighlightedItems(coercedValuesIndices);
            window.MessageText = LocalizedStrings.PowerValuesCoerced;
            // Cancel is hidden because the window is only reporting the coerced values at this
            // point and has no choice left for the user.
            window.ShowCancelButton = false;
        }

        private static async Task<bool> ExecuteRefreshDataOperation(
            ISystemApiBackEnd backEnd,
            IDiscoveryResource resource,
            ISystemModelContent discoveryContent,
            AttributeTag[] attributeTags)
        {
            // A null attribute set counts as failure, and any non-null set, even an empty one,
            // counts as success.
            var refreshedAttributes = await backEnd.ExecutePopulateRefreshAsync(resource, attributeTags);

            return refreshedAttributes != null;
        }
    }

    /// <summary>
    /// Represents a DigitalLogicLevelState
    /// </summary>
    public class DigitalLogicLevelState
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalLogicLevelState"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public DigitalLogicLevelState(string name, SelectorList value)
        {
            Name = name;
            Value = value;
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets the value.
        /// </summary>
        public SelectorList Value { get; }
    }

    /// <summary>
    /// Represents a channel&#39;s power-up state.
    /// </summary>
    public class DigitalPowerUpChannelState
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalPowerUpChannelState"/> class.
        /// </summary>
        /// <param name="channelName">The channel name.</param>
        /// <param name="portName">The port name.</param>
        /// <param name="lineState">Enabled or disabled.</param>
        public DigitalPowerUpChannelState(string channelName, string portName, SelectorList lineState)
        {
            ChannelName = channelName;
            PortName = portName;
            LineState = lineState;
        }

        /// <summary>
        /// Gets the channel name.
        /// </summary>
        public string ChannelName { get; }

        /// <summary>
        /// Gets the port name.
        /// </summary>
        public string PortName { get; }

        /// <summary>
        /// Gets the Enabled or Disabled lineState.
        /// </summary>
        public SelectorList LineState { get; }
    }
}
