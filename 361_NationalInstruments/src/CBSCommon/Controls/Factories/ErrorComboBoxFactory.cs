/*
 * Wraps a ChoiceComboBoxFactory in the error-showing base factory, with a label by default or as
 * createLabel says. ForConfigurationPane returns one shared instance, built on first access and
 * flagged for the configuration pane.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.CBSCommon.Controls.Factories
{
    /// <summary>
    /// A design-time VisualFactory for ControlType::ChoiceComboBox that shows errors
    /// </summary>
    public class ErrorComboBoxFactory : ErrorVisualFactory
    {
        /// <summary>
        /// Lazy defers construction until ForConfigurationPane is first read, then returns the same
        /// object on every later call.
        /// </summary>
        static readonly Lazy<ErrorComboBoxFactory> _forConfigurationPaneInstance = new Lazy<ErrorComboBoxFactory>(() => new ErrorComboBoxFactory(new ChoiceComboBoxFactory()) { IsForConfigurationPane = true });

        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPaneInstance.Value;

        public ErrorComboBoxFactory(ChoiceComboBoxFactory visualFactory)
            : base(visualFactory, true)
        {
        }
        public ErrorComboBoxFactory(ChoiceComboBoxFactory visualFactory, bool createLabel)
            : base(visualFactory, createLabel)
        {
        }
    }
}
