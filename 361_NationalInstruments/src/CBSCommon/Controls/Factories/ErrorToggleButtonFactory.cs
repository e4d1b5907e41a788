/*
 * Wraps a ToggleButtonFactory in the error-showing base factory, with a label by default or as
 * createLabel says. ForConfigurationPane returns one shared instance, created on first use and
 * flagged for the configuration pane.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.CBSCommon.Controls.Factories
{
    /// <summary>
    /// A design-time VisualFactory for ControlType::ToggleButton that shows errors
    /// </summary>
    public class ErrorToggleButtonFactory : ErrorVisualFactory
    {
        static readonly Lazy<ErrorToggleButtonFactory> _forConfigurationPaneInstance = new Lazy<ErrorToggleButtonFactory>(() => new ErrorToggleButtonFactory(new ToggleButtonFactory()) { IsForConfigurationPane = true });

        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPaneInstance.Value;

        /// <summary>
        /// The one-argument constructor always requests a label, while the two-argument constructor
        /// lets the caller turn it off.
        /// </summary>
        public ErrorToggleButtonFactory(ToggleButtonFactory visualFactory)
            : base(visualFactory, true)
        {
        }
        public ErrorToggleButtonFactory(ToggleButtonFactory visualFactory, bool createLabel)
            : base(visualFactory, createLabel)
        {
        }
    }
}
