using System;
using System.Windows;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Visual factory which creates a <see cref="CursorWatchedPlotsEditControl" /> as the
    /// visual.
    /// </summary>
    public class CursorAllowablePlotsVisualFactory : VisualFactory, ICommandVisualFactory
    {
        /// <summary>
        /// Lazily created single instance shared by every configuration pane.
        /// </summary>
        private static readonly Lazy<CursorAllowablePlotsVisualFactory> _forConfigurationPaneInstance
            = new Lazy<CursorAllowablePlotsVisualFactory>(() => new CursorAllowablePlotsVisualFactory());

        /// <summary>
        /// Gets the default visual factory for this type of editor on the configuration pane.
        /// </summary>
        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPaneInstance.Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="CursorAllowablePlotsVisualFactory"/> class.
        /// </summary>
        public CursorAllowablePlotsVisualFactory()
        {
            // The control renders its own header, so no label is generated.
            this.CreateLabel = false;
        }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            return new ShellContentControl()
            {
                Content = new CursorWatchedPlotsEditControl()
            };
        }
    }
}
