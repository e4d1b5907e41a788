using System;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

// Written new: no part declares it. 362's graph axis limit commands show their fill opacity with it; the commands read
// the chosen label as a percentage (VisualModelCommands.ConvertFromLabelToPercentValue) and give the current one as their
// chosen label.
namespace NationalInstruments.Design
{
    /// <summary>
    /// Shows a choice command whose values are percentage labels ("50 %") as a combo box of the percentages 0 % to 100 %
    /// in steps of ten.
    /// </summary>
    public class PercentageComboBoxFactory : ChoiceComboBoxFactory
    {
        private static readonly Lazy<PercentageComboBoxFactory> _forConfigurationPane =
            new Lazy<PercentageComboBoxFactory>(() => new PercentageComboBoxFactory { CreateLabel = true });

        /// <summary>Gets the shared factory of percentage combo boxes in the configuration pane (labelled).</summary>
        public static new ICommandVisualFactory ForConfigurationPane => _forConfigurationPane.Value;

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            var visual = base.CreateVisual();
            if (visual.Visual is ShellComboBox comboBox)
            {
                comboBox.ItemsSource = Enumerable.Range(0, 11)
                    .Select(step => VisualModelCommands.ConvertFromPercentValueToLabel(step * 10))
                    .Select(label => new ChoiceCommandParameterChoice(label, label))
                    .ToList();
            }
            return visual;
        }
    }
}
