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

        private static readonly Lazy<ChoiceRadioGroupFactory> _forConfigurationPaneHorizontal = new Lazy<ChoiceRadioGroupFactory>(() => new ChoiceRadioGroupFactory { CreateLabel = true, Orientation = System.Windows.Controls.Orientation.Horizontal });

        /// <summary>Gets the shared factory of labelled radio groups in the configuration pane whose choices stand side by side.</summary>
        public static ICommandVisualFactory ForConfigurationPaneHorizontal => _forConfigurationPaneHorizontal.Value;

        /// <summary>Gets or sets how the choices stand: one under the other (the default) or side by side.</summary>
        public System.Windows.Controls.Orientation Orientation { get; set; } = System.Windows.Controls.Orientation.Vertical;

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            var group = CreateGroup();
            if (Orientation == System.Windows.Controls.Orientation.Horizontal)
            {
                var panel = new System.Windows.FrameworkElementFactory(typeof(System.Windows.Controls.StackPanel));
                panel.SetValue(System.Windows.Controls.StackPanel.OrientationProperty, System.Windows.Controls.Orientation.Horizontal);
                group.ItemsPanel = new System.Windows.Controls.ItemsPanelTemplate(panel);
            }
            return group;
        }

        /// <summary>Makes the group the choices stand in.</summary>
        /// <returns>A new group.</returns>
        protected virtual ShellRadioGroup CreateGroup()
        {
            return new ShellRadioGroup();
        }

        /// <inheritdoc />
        public override bool CanReuse(ICommandVisualFactory other)
        {
            return base.CanReuse(other) && ((ChoiceRadioGroupFactory)other).Orientation == Orientation;
        }
    }
}
