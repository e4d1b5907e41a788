using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Panel that displays links to groups in a distribution.
    /// </summary>
    internal class DistributionAnchorLinkPanel : Control
    {
        static DistributionAnchorLinkPanel()
        {
            // Without this override the control would not pick up the theme style that holds its
            // template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DistributionAnchorLinkPanel), new FrameworkPropertyMetadata(typeof(DistributionAnchorLinkPanel)));
        }

        private Panel _commandsPanel;

        /// <summary>
        /// Gets a reference to the panel that contains the distribution group links.
        /// </summary>
        public Panel CommandsPanel
        {
            get { return _commandsPanel; }
        }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Stays null when the template has no part of that name or the part is not a Panel;
            // callers check CommandsPanel for null.
            _commandsPanel = GetTemplateChild("PART_CommandsPanel") as Panel;
        }
    }
}
