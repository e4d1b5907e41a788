/*
 * Helpers shared by the system-diagram commands. They show a configuration window modally over the
 * application's main window and resolve the single process a command targets. They also invert a
 * dictionary, find the indices where two double arrays differ, and push or refresh values on
 * system model content. RefreshAttributeDataAsync runs in two stages: it first locates matching
 * discovery content, then hands the deployment manager a delegate that asks the back end to
 * repopulate the given attribute tags. A non-null result from the back end counts as success.
 */
using System;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.DAQmx.SystemDesigner.SctWindow;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    internal static class CommandContentServiceUtilities
    {
        public static void DisplayConfigurationWindow(BaseWindow configurationWindow)
        {
            Window mainWindow = Application.Current.MainWindow;
            // Setting Owner before ShowModal ties the dialog to the main window, so it stays above
            // that window and minimizes and closes with it.
            configurationWindow.Owner = mainWindow;
            configurationWindow.ShowModal(mainWindow);
        }

        /// <summary>
        /// Has the same signature as the command can-execute handlers, so it can be passed wherever
        /// a command should always be enabled.
        /// </summary>
        public static bool CanExecuteAlwaysTrue(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
            => true;

        /// <summary>
        /// A parameter that already is a process is used as is. Otherwise only the first selected
        /// view model is examined, and null comes back if it exposes no system document content or
        /// if that content is not a process.
        /// </summary>
        public static IProcess FindSingleSelectedContent(object commandParameter,
            IEnumerable<IViewModel> selection)
        {
            if (commandParameter is IProcess contentAsProcess)
            {
                return contentAsProcess;
            }
            if (!(selection.FirstOrDefault() is IProvideSystemDocumentContent selected))
            {
                return null;
            }
            return selected.SystemModelContent as IProcess;
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException when two keys share a value (for example {1:"a",
        /// 2:"a"}). It also throws when a value is null, because that value would become a key.
        /// </summary>
        public static IReadOnlyDictionary<TValue, TKey> Reverse<TKey, TValue>(IReadOnlyDictionary<TKey, TValue> original)
        {
            var reversed = new Dictionary<TValue, TKey>();
            foreach(var kvp in original)
            {
                reversed.Add(kvp.Value, kvp.Key);
            }
            return reversed;
        }

        /// <summary>
        /// Walks the indices 0 to valuesA.Length-1, so valuesB must be at least as long or indexing
        /// throws. For example, A={1,2,3} and B={1,2.5,3} give {1}, unless the comparer treats 2
        /// and 2.5 as equal.
        /// </summary>
        public static SortedSet<int> GetContrastingIndices(double[] valuesA, double[] valuesB, DoubleEqualityComparer comparer)
        {
            return new SortedSet<int>(
                Enumerable.Range(0, valuesA.Length)
                .Where(i => !comparer.Equals(valuesA[i], valuesB[i])));
        }

        public static Task DeployListValuesAsync<T>(ISystemModelContent content, 
            DynamicPropertySymbol symbol, List<T> values)
        {
            // The cast throws InvalidCastException unless the symbol's value type is exactly
            // IReadOnlyList<T>.
            var typedSymbol = (DynamicPropertySymbol<IReadOnlyList<T>>)symbol;
           return SystemDiagramCommandHelpers.SetValueOnContentAsync(content, typedSymbol, values.AsReadOnly());
        }

        public static async Task RefreshAttributeDataAsync(ISystemModelContent content,
            AttributeTag[] attributeTags)
        {
            var discoveryContent = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(content);
            // Content with no matching discovery entry is left untouched and the method completes
            // silently.
            if (discoveryContent == null)
            {
                return;
            }

            // An InvalidStateException raised while resolving the deployment manager or running
            // the operation is swallowed, so the caller sees the refresh as finished.
            try
            {
                IDeploymentManager deploymentManager = content.Curator.Host.GetSharedExportedValue<IDeploymentManager>();
                Func<ISystemApiBackEnd, IDiscoveryResource, ISystemModelContent, Task<bool>>
                    opAsync = (backEnd, resource, thatContent) =>
                    ExecuteRefreshDataOperationAsync(backEnd, resource, thatContent, attributeTags);
                await deploymentManager.ExecuteAsync(new DeploymentOperation<ISystemApiBackEnd, bool>(opAsync),
                    discoveryContent);
            }
            catch (InvalidStateException)
            { }
        }

        /// <summary>
        /// Extension that highlights the coerced rows, shows the coerced-power message and hides
        /// the cancel button, leaving acknowledgement as the only choice.
        /// </summary>
        public static void ShowCoercedPowerValues(this ConfigurationWindow window, SortedSet<int> coercedValuesIndices)
        {
            window.SetHighlightedItems(coercedValuesIndices);
            window.MessageText = Resources.LocalizedStrings.PowerValuesCoerced;
            window.ShowCancelButton = false;
        }

        private static async Task<bool> ExecuteRefreshDataOperationAsync(ISystemApiBackEnd backEnd,
            IDiscoveryResource resource, ISystemModelContent discoveryContent, AttributeTag[] attributeTags)
        {
            // Success means only that the populate-refresh call returned a non-null object; its
            // contents are not inspected.
            return await backEnd.ExecutePopulateRefreshAsync(resource, attributeTags) != null;
        }
    }
}
