using System;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Shows a command with a choice parameter (one value of a few, such as control or indicator) as a
    /// <see cref="ShellRadioGroup"/>, a radio button a choice.
    /// </summary>
    public class ChoiceRadioGroupFactory : VisualFactory
    {
        private static readonly Lazy<ChoiceRadioGroupFactory> _forConfigurationPane = new Lazy<ChoiceRadioGroupFactory>(() => new ChoiceRadioGroupFactory { CreateLabel = true });

        /// <summary>Gets the shared factory of radio groups in the configuration pane (labelled).</summary>
        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPane.Value;

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            return new ShellRadioGroup();
        }
    }
}
