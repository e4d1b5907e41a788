/*
 * Checks the tone measurements panel's range check on its "sorting" terminal without loading a
 * diagram. A small dictionary-backed preview stands in for the diagram's terminal values and is
 * put into the panel's private preview field by reflection, before any range check runs. The test
 * then writes each sort value into the preview and asks the panel whether the value is out of
 * range. The check gets the terminal's value through that preview, so whatever was last written
 * under "sorting" decides the result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Threading.Tasks;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Analysis.Design;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Analysis.Tests
{
    /// <summary>
    /// The tone measurements panel's sorting: a click on the frequency or amplitude column header writes its sort into
    /// the node's "sorting" terminal, which the panel's range check keeps (the run hands it to the library).
    /// </summary>
    public class ToneMeasurementsSortingTests
    {
        [Fact]
        public void EachColumnsSortPassesTheRangeCheckAndAnyOtherValueIsResetToTheFrequencySort()
        {
            // The page tells the columns apart by their header texts.
            Assert.NotNull(TPStrings.TM_FrequencyHeader);
            // If both headers had the same text, the page could not tell the two columns apart, so
            // this must hold before the sorts are checked.
            Assert.NotEqual(TPStrings.TM_FrequencyHeader, TPStrings.TM_AmplitudeHeader);

            var preview = new Preview();
            // The panel is built with no arguments, so the reflection line below is its only
            // source of terminal values.
            var viewModel = new ToneMeasurementsTestPanelViewModel(null, null);
            // The preview of the panel's diagram, as binding to it hands it in (binding also loads the diagram).
            typeof(BaseAnalysisTestPanelViewModel).GetField("_previewProvider", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(viewModel, preview);

            // Both SortType members count as valid sorts, so each must pass the check.
            foreach (var sort in new[] { SortType.Frequency, SortType.Amplitude })
            {
                preview["sorting"] = sort;
                Assert.False(viewModel.IsValueOutOfRange("sorting", out _, out _));
            }
            // An int that is not a SortType is out of range, and the check suggests the frequency
            // sort as the value to use instead.
            preview["sorting"] = 2;
            Assert.True(viewModel.IsValueOutOfRange("sorting", out _, out var suggested));
            Assert.Equal(SortType.Frequency, suggested);
        }

        /// <summary>
        /// Keeps terminal values in a dictionary. Members the test never reaches throw
        /// NotSupportedException, so any call to them fails the test.
        /// </summary>
        private sealed class Preview : ITestPanelDiagramPreviewProvider
        {
            private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

            /// <summary>
            /// The accessors store nothing, so no handler is ever kept or raised.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged { add { } remove { } }

            public object this[string terminalConstantName]
            {
                // A terminal that was never written reads as null and does not throw.
                get => _values.TryGetValue(terminalConstantName, out var value) ? value : null;
                // Writing a terminal again replaces its earlier value.
                set => _values[terminalConstantName] = value;
            }

            /// <summary>
            /// Lists only the terminals written so far.
            /// </summary>
            public IEnumerable<string> ConfigurableConstants => _values.Keys;
            public IDictionary<string, string> TerminalAliases { get; set; }
            public string CheckInitialInputValuesWarning { get; set; }
            public PlatformVisual Visual => null;
            public string DiagramPreviewWarning => null;
            public PlatformImage PreviewWarningImage => null;
            public string ClipboardFormat => null;
            public QualifiedName LoadedPreviewVI => null;
            public Task LoadDiagramAsync(Node targetNode, QualifiedName sourceFileName) => throw new NotSupportedException();
            public Task ApplyTerminalConfigurationToNodeAsync(Node targetNode, DesignerEditControlViewModel designer) => throw new NotSupportedException();
            public void SetValueWithinRange(string terminalName, object value, string message) => throw new NotSupportedException();
            public void BeginTrackingTerminalModification(string terminalName) { }
            public void EndTrackingTerminalModification(string terminalName) { }
            public string GetNodeMergeScriptForCopy(out IEnumerable<object> cookies) => throw new NotSupportedException();
            public void CreateCommandContent(ICommandPresentationContext context) => throw new NotSupportedException();
            public void DetachFromContainer() { }
        }
    }
}
