/*
 * Wraps a CheckBoxFactory in the error-showing base factory and picks the check box margin by
 * whether a label will be shown next to it. ForConfigurationPane returns one shared instance. That
 * instance is built lazily without a label and is flagged for the configuration pane.
 */
using System;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.CBSCommon.Controls.Factories
{
    /// <summary>
    /// A design-time VisualFactory for ControlType::CheckBox that shows errors
    /// </summary>
    public class ErrorCheckBoxFactory : ErrorVisualFactory
    {
        private static readonly Thickness _shellCheckBoxStandardMargin = new Thickness(0, 0, 0, 2);
        private static readonly Thickness _shellCheckBoxNoLabelMargin = new Thickness(0, 5, 0, 2);

        private static readonly Lazy<ErrorCheckBoxFactory> _forConfigurationPaneInstance = new Lazy<ErrorCheckBoxFactory>(() => new ErrorCheckBoxFactory(new CheckBoxFactory(), false) { IsForConfigurationPane = true });

        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPaneInstance.Value;

        public ErrorCheckBoxFactory(CheckBoxFactory visualFactory)
            : base(visualFactory, true)
        {
        }
        public ErrorCheckBoxFactory(CheckBoxFactory visualFactory, bool createLabel)
            : base(visualFactory, createLabel)
        {
        }

        /// <summary>
        /// A null command or an empty LabelTitle counts as unlabeled, and so does a CreateLabel
        /// explicitly set to false. A null CreateLabel with a title present gets the standard
        /// margin.
        /// </summary>
        protected override void SetVisualMargin(FrameworkElement element, ICommandEx command)
        {
            // set margin to align checkbox with labels
            if (string.IsNullOrEmpty(command?.LabelTitle) || (CreateLabel.HasValue && !CreateLabel.Value))
            {
                element.Margin = _shellCheckBoxNoLabelMargin;
            }
            else
            {
                element.Margin = _shellCheckBoxStandardMargin;
            }
        }
    }
}
