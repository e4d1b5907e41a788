using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Visual factory for <see cref="HtmlDataGridColumnAggregatesEditControl"/>.
    /// </summary>
    public class HtmlDataGridColumnAggregatesVisualFactory : VisualFactory
    {
        /// <summary>
        /// One shared instance, created the first time ForConfigurationPane is read.
        /// </summary>
        private static readonly Lazy<HtmlDataGridColumnAggregatesVisualFactory> _forConfigurationPaneInstance = new Lazy<HtmlDataGridColumnAggregatesVisualFactory>(
            () => new HtmlDataGridColumnAggregatesVisualFactory());

        /// <summary>
        /// Gets a visual factory such that the <see cref="HtmlDataGridColumnAggregatesVisualFactory"/> can be hosted in a <see cref="ConfigurationPaneControl"/>.
        /// </summary>
        public static ICommandVisualFactory ForConfigurationPane
        {
            get { return _forConfigurationPaneInstance.Value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlDataGridColumnAggregatesVisualFactory"/> class.
        /// </summary>
        public HtmlDataGridColumnAggregatesVisualFactory()
        {
            // The factory adds no label of its own beside the editor.
            CreateLabel = false;
        }

        /// <summary>
        /// Creates and initializes a new <see cref="FrameworkElement"/> instance which displays this command for the specified viewmodel and parameter.
        /// </summary>
        /// <returns>
        /// A new <see cref="FrameworkElement"/> instance.
        /// </returns>
        protected override PlatformVisual CreateVisual()
        {
            var control = new ShellContentControl
            {
                Content = new HtmlDataGridColumnAggregatesEditControl()
            };
            // Visibility follows the Visible flag of this control's own CommandParameter.
            // BooleanToVisibilityConverter maps false to Collapsed, so a hidden command takes no
            // space.
            var bind = new Binding("CommandParameter.Visible");
            bind.Source = control;
            bind.Converter = new BooleanToVisibilityConverter();
            control.SetBinding(UIElement.VisibilityProperty, bind);
            return control;
        }
    }
}
