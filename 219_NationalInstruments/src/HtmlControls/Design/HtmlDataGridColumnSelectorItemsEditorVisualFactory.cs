using System;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Visual factory for <see cref="SelectorItemsEditControl"/>.
    /// </summary>
    public class HtmlDataGridColumnSelectorItemsEditorVisualFactory : VisualFactory
    {
        /// <summary>
        /// One shared instance, created the first time ForConfigurationPane is read.
        /// </summary>
        private static readonly Lazy<HtmlDataGridColumnSelectorItemsEditorVisualFactory> _forConfigurationPaneInstance = new Lazy<HtmlDataGridColumnSelectorItemsEditorVisualFactory>(
            () => new HtmlDataGridColumnSelectorItemsEditorVisualFactory());

        /// <summary>
        /// Gets a visual factory such that the <see cref="HtmlDataGridColumnSelectorItemsEditorVisualFactory"/> can be hosted in a <see cref="ConfigurationPaneControl"/>.
        /// </summary>
        public static ICommandVisualFactory ForConfigurationPane
        {
            get { return _forConfigurationPaneInstance.Value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlDataGridColumnSelectorItemsEditorVisualFactory"/> class.
        /// </summary>
        public HtmlDataGridColumnSelectorItemsEditorVisualFactory()
        {
            // The factory adds no label of its own beside the editor.
            CreateLabel = false;
        }

        /// <summary>
        /// Creates and initializes a new <see cref="PlatformVisual"/> instance which displays this command for the specified viewmodel and parameter.
        /// </summary>
        /// <returns>
        /// A new <see cref="PlatformVisual"/> instance.
        /// </returns>
        protected override PlatformVisual CreateVisual()
        {
            // The items editor is wrapped in a DataGridColumnProxyEditControl. Unlike the
            // aggregates factory, this method binds no visibility to CommandParameter.
            return new ShellContentControl
            {
                Content = new DataGridColumnProxyEditControl(new SelectorItemsEditControl())
            };
        }
    }
}
