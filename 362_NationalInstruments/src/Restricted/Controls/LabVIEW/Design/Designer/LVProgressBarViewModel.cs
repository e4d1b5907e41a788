/*
 * Shared designer base for progress bar view models, which pushes model property changes onto an
 * LVProgressBar view and builds the Behavior group of the configuration pane. SetProperty matches
 * the property name against a fixed set and sends every other name to the base class. Derived view
 * models handle their own names first and then fall back to this switch. CreateCommandContent adds
 * the base content before its own progress bar commands.
 */
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.FeatureToggles;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.SourceModel;
using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// View Model for LV Progress bar
    /// </summary>
    public abstract class LVProgressBarViewModel : PanelControlViewModel
    {
        /// <summary>
        /// Creates a LVProgressBarViewModel for the given LVProgressBarModel
        /// </summary>
        /// <param name="model">Element model.</param>
        public LVProgressBarViewModel(Element model) : base(model)
        {
        }

        /// <summary>
        /// Handle the property changed.
        /// </summary>
        /// <param name="identifier">Identifier of the property.</param>
        /// <param name="value">New value of the property.</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // The handled cases need the view to be an LVProgressBar, because a failed cast leaves
            // progressBar null.
            var progressBar = ProxiedElement as LVProgressBar;

            switch (identifier.Name)
            {
                case "Value":
                    // A null or non-double value becomes 0, so clearing the value shows 0.0.
                    var value2 = value as double? ?? default(double);
                    progressBar.ValidatedValue = value2;
                    // Value is copied back from ValidatedValue after the assignment, so the two
                    // properties end with the same number.
                    progressBar.Value = progressBar.ValidatedValue;
                    break;
                case "Maximum":
                    // Minimum and Maximum use direct casts, so any boxed value other than a double
                    // throws.
                    progressBar.Maximum = (double)value;
                    break;
                case "Minimum":
                    progressBar.Minimum = (double)value;
                    break;
                case "IsIndeterminate":
                    progressBar.IsIndeterminate = (bool)value;
                    break;
                case "IsPercentVisible":
                    progressBar.IsPercentVisible = (bool)value;
                    break;
                case "Orientation":
                    // Every orientation other than Horizontal maps to Vertical; the linear
                    // subclass handles Orientation itself and never reaches this case.
                    progressBar.Orientation = (SMOrientation)value == SMOrientation.Horizontal ? Orientation.Horizontal : Orientation.Vertical;
                    break;
                case "FillBrush":
                    var smBrush = value as SMBrush;
                    // A null value or one that is not an SMBrush clears the fill brush.
                    progressBar.FillBrush = smBrush != null ? smBrush.AsBrush : null;
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <summary>
        /// Creates commands that are applicable to a progress bar designer.
        /// </summary>
        /// <param name="context">The command context</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    // The indeterminate checkbox is added only while its feature toggle is on.
                    if (ControlsDesignFeatureToggles.IsIndeterminateProgressBarCommandEnabled)
                    {
                        context.Add(NumericDesignerCommands.BindProgressBarIsIndeterminateCommand, CheckBoxFactory.ForConfigurationPane);
                    }

                    // Both limit boxes accept doubles from 0 to double.MaxValue, so a negative
                    // bound cannot be typed in the pane.
                    context.Add(NumericDesignerCommands.BindProgressBarMinimumCommand, new NumericTextBoxFactory(PFTypes.Double, NationalInstruments.Controls.Range.Create(0d, double.MaxValue)));
                    context.Add(NumericDesignerCommands.BindProgressBarMaximumCommand, new NumericTextBoxFactory(PFTypes.Double, NationalInstruments.Controls.Range.Create(0d, double.MaxValue)));
                    // The control/indicator command is removed from this group.
                    context.Remove(ControlIndicatorCommands.ControlIndicatorCommand);
                }
            }
        }
    }
}
