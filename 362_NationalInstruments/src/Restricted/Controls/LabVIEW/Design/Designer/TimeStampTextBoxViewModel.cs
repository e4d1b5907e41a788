/*
 * Designer view model for a time stamp text box whose value type is either PrecisionDateTime or
 * DateTime. CreateViewForType builds the matching platform text box and pushes the model's
 * formatter through a generic TimeStampTextBoxViewHelper closed over the value type and its offset
 * type. SetProperty casts Helper to two small interfaces, so it can forward limits, interaction
 * mode, formatter and alignment without knowing the generic arguments. After a run, OnRunFinished
 * wraps the runtime visual in a fresh helper and copies the limits, and for PrecisionDateTime also
 * the value, back into the model. The class also supplies configuration pane commands and a
 * placeholder image.
 */
using System;
using System.Globalization;
using NationalInstruments.Design;
using System.ComponentModel;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.FeatureToggles;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelRuntime;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Represents a time stamp text box view model.
    /// </summary>
    public class TimeStampTextBoxViewModel : NumericControlViewModel
    {
        /// <summary>
        /// Provides mechanism to set time stamp properties generically.
        /// </summary>
        protected interface ISetTimeStampProperties
        {
            /// <summary>Forwards InteractionMode.</summary>
            void SetInteractionMode(TimeStampTextBoxInteractionModes mode);

            /// <summary>Converts and forwards the value formatter.</summary>
            void SetValueFormatter(SMTimeValueFormatter formatter);

            /// <summary>Forwards Maximum.</summary>
            void SetMaximum(object maximum);

            /// <summary>Forwards Minimum.</summary>
            void SetMinimum(object minimum);

            /// <summary>Forwards TextAlignment.</summary>
            void SetTextAlignment(TextAlignment alignment);
        }

        /// <summary>
        /// Provides mechanism to get Maximum and Minimum generically.
        /// </summary>
        protected interface IProvideMinMax
        {
            /// <summary>GetMaximum.</summary>
            object GetMaximum();

            /// <summary>GetMinimum.</summary>
            object GetMinimum();
        }

        /// <summary>
        /// A helper class that wraps a NumericTextBox exposing new properties.
        /// </summary>
        protected class TimeStampTextBoxViewHelper<TValue, TOffset> : NumericControlViewHelper<TValue, TOffset>, ISetTimeStampProperties, IProvideMinMax
        {
            /// <summary>Wrapped timestamp text box.</summary>
            readonly TimeStampTextBox<TValue, TOffset> _view;

            /// <summary>Default constructor.</summary>
            /// <param name="viewModel">
            /// The model to wrap.
            /// </param>
            /// <param name="view">
            /// The view to wrap.
            /// </param>
            public TimeStampTextBoxViewHelper(TimeStampTextBoxViewModel viewModel, TimeStampTextBox<TValue, TOffset> view)
                : base(viewModel, view)
            {
                // A typed copy of the view is kept, so that members specific to TimeStampTextBox
                // can be reached without casting.
                _view = view;
            }

            /// <inheritdoc/>
            public void SetInteractionMode(TimeStampTextBoxInteractionModes mode)
            {
                // This is a hackish fix to get around our desire to use AnalogDisplay as the skinned type.
                // Eventually we need a mechanism to skin as NeutralTextbox and leave rendering to Theme.
                if (mode == TimeStampTextBoxInteractionModes.TextInput)
                {
                    // TextInput alone is widened to Increment plus TextInput and turns indicator
                    // rendering on. Any other mode is applied as given, with rendering off.
                    _view.InteractionMode = TimeStampTextBoxInteractionModes.Increment | TimeStampTextBoxInteractionModes.TextInput;
                    ViewAppearance.SetRenderIndicator(_view, true);
                }
                else
                {
                    _view.InteractionMode = mode;
                    ViewAppearance.SetRenderIndicator(_view, false);
                }
            }

            /// <inheritdoc/>
            public void SetValueFormatter(SMTimeValueFormatter formatter)
            {
                // The formatter's value formatter is cast to TimeValueFormatter before wrapping,
                // so a formatter of any other kind throws InvalidCastException.
                _view.ValueFormatter = new LVAssignedTimeValueFormatterWrapper { ValueFormatter = (TimeValueFormatter)formatter.AsValueFormatter };
            }

            /// <inheritdoc/>
            public void SetMaximum(object maximum)
            {
                // The limit is converted to UTC before ChangeType turns it into TValue. A value of
                // any other type is ignored, and the previous Maximum stays.
                if (maximum is PrecisionDateTime)
                {
                    _view.Maximum = (TValue)Convert.ChangeType(((PrecisionDateTime)maximum).ToUniversalTime(), typeof(TValue), CultureInfo.InvariantCulture);
                }
                else if (maximum is DateTime)
                {
                    _view.Maximum = (TValue)Convert.ChangeType(((DateTime)maximum).ToUniversalTime(), typeof(TValue), CultureInfo.InvariantCulture);
                }
            }

            /// <inheritdoc/>
            public void SetMinimum(object minimum)
            {
                // Follows the same rules as SetMaximum: UTC conversion, and values of other types
                // are ignored.
                if (minimum is PrecisionDateTime)
                {
                    _view.Minimum = (TValue)Convert.ChangeType(((PrecisionDateTime)minimum).ToUniversalTime(), typeof(TValue), CultureInfo.InvariantCulture);
                }
                else if (minimum is DateTime)
                {
                    _view.Minimum = (TValue)Convert.ChangeType(((DateTime)minimum).ToUniversalTime(), typeof(TValue), CultureInfo.InvariantCulture);
                }
            }

            /// <inheritdoc/>
            public void SetTextAlignment(TextAlignment alignment)
            {
                _view.TextAlignment = alignment;
            }

            /// <inheritdoc/>
            public object GetMaximum()
            {
                // Returns the view's Maximum boxed as an object, so callers such as OnRunFinished
                // can store it without knowing TValue.
                return _view.Maximum;
            }

            /// <inheritdoc/>
            public object GetMinimum()
            {
                return _view.Minimum;
            }
        }

        /// <summary>Default constructor.</summary>
        /// <param name="model">The model being composed.</param>
        public TimeStampTextBoxViewModel(Element model) : base(model)
        {
        }

        /// <summary>Gets the model as a time stamp text box model.</summary>
        private TimeStampTextBoxModel TimeStampTextBoxModel => (TimeStampTextBoxModel)Model;

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // Falls back to the default directionality when the model is not an
                // IDirectionalControl. The value becomes the suffix of the resource path.
                var directionality = (Model as IDirectionalControl).GetValueOrDefault(c => c.Directionality);
                return new ResourceUri(typeof(TimeStampTextBoxViewModel), string.Format(CultureInfo.InvariantCulture, "Resources/FrontPanel/NeutralTimeStamp{0}", directionality));
            }
        }

        /// <summary> Allow control to show a fractional second portion of its value. </summary>
        protected virtual bool SupportsFractionalSeconds => true;

        /// <inheritdoc />
        protected override bool ShouldUpdateHeightWhenFontSizeChanges => true;

        /// <summary>CreateHelper.</summary>
        protected override NumericControlViewHelper CreateHelper(Type valueType, NumericControlViewModel viewModel, FrameworkElement view)
        {
            // A view model that is not a TimeStampTextBoxViewModel becomes null here, the same
            // value OnRunFinished passes on purpose.
            return CreateTextViewHelper(valueType, viewModel as TimeStampTextBoxViewModel, view);
        }

        /// <summary>CreateViewForType.</summary>
        protected override FrameworkElement CreateViewForType(Type numericType)
        {
            FrameworkElement view;
            PlatformVisual owner = EditControl.EditPanel;
            // Only these two value types are accepted; any other type throws.
            if (numericType == typeof(PrecisionDateTime))
            {
                // Both boxes display local time, while the helper stores the limits as UTC.
                TimeStampTextBoxPrecisionDateTime textBox = new TimeStampTextBoxPrecisionDateTime { DisplayKind = DateTimeKind.Local };
                view = textBox;
            }
            else if (numericType == typeof(DateTime))
            {
                TimeStampTextBoxDateTime textBox = new TimeStampTextBoxDateTime { DisplayKind = DateTimeKind.Local };
                view = textBox;
            }
            else
            {
                throw new ArgumentException("Type must be a date/time type.");
            }

            // Focus behavior is attached relative to the edit panel that was captured above.
            ControlFocusBehavior.SetIsAttachedControlFocusBehavior(view, owner);

            // The cast holds because every TimeStampTextBoxViewHelper implements
            // ISetTimeStampProperties. This helper is used here only to push the model's current
            // formatter onto the new view.
            var helper = (ISetTimeStampProperties)CreateTextViewHelper(numericType, this, view);
            var timeFormatter = TimeStampTextBoxModel.ValueFormatter;
            helper.SetValueFormatter(timeFormatter);
            // The context menu is attached only when the feature toggle is on. Whether it may show
            // is decided lazily, each time through the callback.
            if (MocCommonFeatureToggles.AreTimeStampImprovementsEnabled)
            {
                TimeStampContextMenuManager.SetAttachContextMenu((UIElement)view, true);
                TimeStampContextMenuManager.SetCanShowContextMenu((UIElement)view, () => PanelContextMenuHelper.CanShowContextMenu(this));
            }
            return view;
        }

        /// <summary>CreateTextViewHelper.</summary>
        static NumericControlViewHelper CreateTextViewHelper(Type valueType, TimeStampTextBoxViewModel viewModel, FrameworkElement view)
        {
            // Value types with no offset entry use themselves as the offset type. Activator then
            // needs a constructor matching (viewModel, view), so the view must be a
            // TimeStampTextBox of those same type arguments.
            var offsetType = ValueToOffsetType.ContainsKey(valueType) ? ValueToOffsetType[valueType] : valueType;
            Type strategyType = typeof(TimeStampTextBoxViewHelper<,>);
            var helperFactory = strategyType.MakeGenericType(valueType, offsetType);
            return (NumericControlViewHelper)Activator.CreateInstance(helperFactory, viewModel, view);
        }

        /// <summary>
        /// Setting properties requires specifically typing/converting a generic.
        /// </summary>
        /// <param name="identifier">Represents the symbol.</param>
        /// <param name="value">The first specific thing.</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            switch (identifier.Name)
            {
                // These casts assume Helper was built by CreateTextViewHelper.
                case "Maximum":
                    ((ISetTimeStampProperties)Helper).SetMaximum(value);
                    break;
                case "Minimum":
                    ((ISetTimeStampProperties)Helper).SetMinimum(value);
                    break;
                case "InteractionMode":
                    ((ISetTimeStampProperties)Helper).SetInteractionMode((TimeStampTextBoxInteractionModes)value);
                    break;
                case "ValueFormatter":
                    // The incoming value is ignored; the formatter is reread from the model.
                    var formatter = TimeStampTextBoxModel.ValueFormatter;
                    ((ISetTimeStampProperties)Helper).SetValueFormatter(formatter);
                    break;
                case "Interval":
                    // The cast runs before the value type check, so a value that is not a
                    // PrecisionTimeSpan throws even when the check would defer it.
                    var interval = (PrecisionTimeSpan)value;
                    // The check receives a callback that repeats this same SetProperty call. When
                    // it returns true, the interval is not applied now.
                    if (CheckForValueTypeChange(identifier, value, () => SetProperty(identifier, value)))
                    {
                        break;
                    }

                    Helper.SetInterval(interval);
                    break;
                case "TextAlignment":
                    var alignment = SMTextAlignmentConverter.ToTextAlignment((SMTextAlignment)value);
                    ((ISetTimeStampProperties)Helper).SetTextAlignment(alignment);
                    break;
                // ValueType is consumed here and never reaches the base view model.
                case "ValueType":
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <summary>
        /// Handles the setting of the run-time visual for this control. This method
        /// can be used to assign the run-time specific values to the design-time
        /// model.
        /// </summary>
        /// <param name="runtimeVisual">Run-time visual for this view model.</param>
        public override void OnRunFinished(PlatformVisual runtimeVisual)
        {
            base.OnRunFinished(runtimeVisual);

            // Update the limits and value at run-time
            var tsModel = (TimeStampTextBoxModel)Model;
            // The runtime type comes from the model's value type. The helper is built with a null
            // view model only to read back the limits.
            Type valueType = PFTypes.ValriTorToRuntimeType(tsModel.ValueType);
            var helper = (IProvideMinMax)CreateHelper(valueType, null, (FrameworkElement)runtimeVisual);
            tsModel.Minimum = helper.GetMinimum();
            tsModel.Maximum = helper.GetMaximum();

            // The value is copied back only for PrecisionDateTime views; a DateTime view leaves
            // the model's value unchanged.
            var nv = runtimeVisual.AsPlatformSpecificView as TimeStampTextBoxPrecisionDateTime;
            if (nv != null)
            {
                tsModel.Value = nv.Value;
            }
        }

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            using (context.AddConfigurationPaneHeaderContent())
            {
                this.AddConfigurationPanelHeaderContent(context);
            }

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.FormatGroupCommand))
                {
                    // Without the toggle, the format group is still added, but it has no editor.
                    if (MocCommonFeatureToggles.AreTimeStampImprovementsEnabled)
                    {
                        TimeValueFormatterEditorHelpers.AddTimeValueFormatEditor(
                            context,
                            NumericDesignerCommands.TimeStampTextBoxFormatCommand);
                    }
                }
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    // The default, minimum and maximum bindings all use identically configured
                    // factories. Fractional-second support comes from the overridable
                    // SupportsFractionalSeconds property.
                    context.Add(
                        NumericDesignerCommands.BindTimeStampDefaultValueCommand,
                        new TimeStampTextBoxFactory(false, this.SupportsFractionalSeconds));
                    context.Add(
                        NumericDesignerCommands.BindTimeStampMinimumCommand,
                        new TimeStampTextBoxFactory(false, this.SupportsFractionalSeconds));
                    context.Add(
                        NumericDesignerCommands.BindTimeStampMaximumCommand,
                        new TimeStampTextBoxFactory(false, this.SupportsFractionalSeconds));
                    context.Add(
                        NumericDesignerCommands.BindTimeStampIntervalCommand,
                        new TimeStampTimeSpanTextBoxFactory(this.SupportsFractionalSeconds));

                    // A separator closes the behavior group.
                    context.Add(CommandHelpers.SeparatorItem);
                }
            }
        }

        /// <inheritdoc/>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            // Deliberately does not call base.
        }

        /// <summary>GetContentPlaceholderImage.</summary>
        /// <param name="name">The name of the property.</param>
        /// <param name="bounds">Preferred visual size.</param>
        public override PlatformImage GetContentPlaceholderImage(string name, SMRect bounds)
        {
            // The placeholder renders the model's current Value as text inside the given bounds,
            // with the model's font and foreground color.
            return ControlEditInitializeHelpers.CreateImageFromContent(
            Model,
            bounds,
            TimeStampTextBoxModel.Value.ToString(),
            Model.Font,
            new SMSolidColorBrush(Model.Foreground));
        }
    }
}
