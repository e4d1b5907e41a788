using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.TestPanel.Design;
using Xunit;

namespace NationalInstruments.TestPanel.Tests
{
    /// <summary>
    /// The configuration pane's choices of a test panel: choosing a mode selects the function of the mode's leaf whose
    /// terminal takes the type selected before, choosing an overload selects it; either renames the panel's document.
    /// (The pane's container builds these choices; it schedules its command refresh through the host's activity manager,
    /// which Mono can't set up, having no dispatcher hooks: the choices are run as the container makes them.)
    /// </summary>
    public class ModeChoiceTests
    {
        // Peak (by waveform or by array), AC/DC (single shot by waveform or array, continuous by waveform only), Basic.
        private static TestPanelModeSelectionInfo Modes()
        {
            var root = new TestPanelModeSelectionInfo(string.Empty, string.Empty);
            var peak = new TestPanelModeSelectionInfo("Peak", "peak");
            peak.AddOverload(new TestPanelOverloadSelectionInfo("peak.wfm", "signal", SolvaNia.DoubleAnalogWaveform));
            peak.AddOverload(new TestPanelOverloadSelectionInfo("peak.dbl", "signal", SolvaNia.DoubleArray1D));
            var acdc = new TestPanelModeSelectionInfo("AC/DC", "acdc");
            var single = new TestPanelModeSelectionInfo("Single Shot", "acdc.single");
            single.AddOverload(new TestPanelOverloadSelectionInfo("acdc.single.wfm", "signal", SolvaNia.DoubleAnalogWaveform));
            single.AddOverload(new TestPanelOverloadSelectionInfo("acdc.single.dbl", "signal", SolvaNia.DoubleArray1D));
            var continuous = new TestPanelModeSelectionInfo("Continuous", "acdc.cont");
            continuous.AddOverload(new TestPanelOverloadSelectionInfo("acdc.cont.wfm", "signal", SolvaNia.DoubleAnalogWaveform));
            acdc.AddChild(single);
            acdc.AddChild(continuous);
            root.AddChild(peak);
            root.AddChild(acdc);
            root.AddChild(new TestPanelModeSelectionInfo("Basic", "basic"));
            return root;
        }

        private static TestPanelModeSelectionInfo Mode(TestPanelModeSelectionInfo parent, string displayName)
        {
            foreach (var child in parent.Children)
            {
                if (child.DisplayName == displayName)
                {
                    return child;
                }
            }
            return null;
        }

        [Fact]
        public void ChoosingAModeCarriesTheSelectedTerminalTypeOverAndRenamesThePanel()
        {
            var shell = new TestPanelShell();
            var document = shell.CreatePanelDocument();
            var panel = new FakePanel(shell.Host, Modes(), "peak.dbl");
            var modes = panel.ModeSelections;
            var modeChoice = new TestPanelModeCommandUsingSelectionInfo(panel, document);
            void Choose(TestPanelModeSelectionInfo mode) => modeChoice.Execute(new ChoiceCommandParameter { Chosen = mode }, null);

            // A mode with sub-modes descends to its first leaf and keeps the array type there.
            var acdc = Mode(modes, "AC/DC");
            Choose(acdc);
            Assert.Equal("acdc.single.dbl", panel.SelectedFunctionIdentifier);
            Assert.Equal("Panel: acdc.single.dbl", document.DocumentName);

            // A sibling with no overload of that type: its mode is selected (the panel shows its first overload).
            Choose(Mode(acdc, "Continuous"));
            Assert.Equal("acdc.cont", panel.SelectedFunctionIdentifier);

            // AC/DC again: the path to the current selection (matched by name) leads to Continuous rather than the first
            // sub-mode, and as a mode and no overload was selected, its first overload is taken.
            Choose(acdc);
            Assert.Equal("acdc.cont.wfm", panel.SelectedFunctionIdentifier);

            // A mode without overloads is selected as it is; from there a mode with overloads takes its first.
            Choose(Mode(modes, "Basic"));
            Assert.Equal("basic", panel.SelectedFunctionIdentifier);
            Choose(Mode(modes, "Peak"));
            Assert.Equal("peak.wfm", panel.SelectedFunctionIdentifier);

            // The type picker selects its overload as it is.
            var arrays = new TestPanelOverloadCommandUsingSelectionInfo(panel, document);
            arrays.Execute(new ChoiceCommandParameter { Chosen = new System.Collections.Generic.List<TestPanelOverloadSelectionInfo>(Mode(modes, "Peak").Overloads)[1] }, null);
            Assert.Equal("peak.dbl", panel.SelectedFunctionIdentifier);
            Assert.Equal("Panel: peak.dbl", document.DocumentName);
        }
    }
}
