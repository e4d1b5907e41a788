using System;
using NationalInstruments.Core;
using NationalInstruments.Controls.Shell;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Visual factory for creating a <see cref="NumericPointerTextLabelsEditorControl"/>.
    /// </summary>
    public class NumericPointerTextLabelsEditorVisualFactory : NationalInstruments.Shell.VisualFactory
    {
        /// <summary>
        /// Provides access to a singleton instance of this visual factory, used to create
        /// visuals for the configuration pane.
        /// </summary>
        public static ICommandVisualFactory ForConfigurationPane
        {
            get { return _forConfigurationPaneInstance.Value; }
        }

        /// <summary>
        /// For the configuration pane, the default is to create a label for
        /// the visual, but we do not want to display it.
        /// </summary>
        public NumericPointerTextLabelsEditorVisualFactory()
        {
            // Keeps the base factory from creating a label next to the configuration-pane visual.
            CreateLabel = false;
        }

        /// <summary>
        /// Lazy builds the shared instance once, on the first ForConfigurationPane access.
        /// </summary>
        private static readonly Lazy<NumericPointerTextLabelsEditorVisualFactory> _forConfigurationPaneInstance =
            new Lazy<NumericPointerTextLabelsEditorVisualFactory>(() => new NumericPointerTextLabelsEditorVisualFactory());

        protected override PlatformVisual CreateVisual()
        {
            // Each call creates a fresh editor control inside a shell content wrapper.
            return new ShellContentControl
            {
                Content = new NumericPointerTextLabelsEditorControl()
            };
        }
    }
}
