using System;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Controls.Design
{
	/// <summary>
	/// Defines a visual factory that creates the UI for a StatusIndicatorValuesControl in the configuration panel
	/// </summary>
	public class StatusIndicatorValuesVisualFactory : VisualFactory
	{
        /// <summary>
		/// Returns the visual factory for all type.
		/// </summary>
		/// <remarks>
		/// The singleton parameter should only be set if its initial creation is the right
		/// for all the cases. Otherwise, register the type in the init.vi.
		/// </remarks>
		public static ICommandVisualFactory ForConfigurationPane
		{
			get
			{
				// Lazy creates the shared instance on first access in a thread-safe way.
				return _forConfigurationPaneInstance.Value;
			}
		}

		/// <summary>
		/// Constructs the visual factory.
		/// </summary>
		public StatusIndicatorValuesVisualFactory()
		{
			// Without a label the factory stays out of the "Add More" menu of the configuration
			// pane.
			CreateLabel = false; // don't show it in "Add More" menu -> configuration pane
		}

		/// <summary>
		/// This creates the visual for the status indicator values in the configuration pane.
		/// </summary>
		protected override PlatformVisual CreateVisual()
		{
            // The values control is wrapped in a shell content control so it can be returned as a
            // platform visual.
            return new ShellContentControl
            {
                Content = new StatusIndicatorValuesControl()
            };
		}

        static readonly Lazy<StatusIndicatorValuesVisualFactory> _forConfigurationPaneInstance = new Lazy<StatusIndicatorValuesVisualFactory>(() =>
            new StatusIndicatorValuesVisualFactory()
            );
    }
}
