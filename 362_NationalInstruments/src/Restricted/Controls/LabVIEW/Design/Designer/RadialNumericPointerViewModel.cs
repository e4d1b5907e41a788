using System;
using System.Globalization;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Represents a base view model for LabVIEW Radial Knob classes in the LabVIEW Front Panel designer.
    /// </summary>
    public abstract class RadialNumericPointerViewModel : NumericPointerViewModel
    {
        private IViewMonitor _viewMonitor;

        /// <summary>
        /// Initializes a new instance of the <see cref="RadialNumericPointerViewModel"/> class.
        /// </summary>
        /// <param name="model">The model instance associated with this view model.</param>
        protected RadialNumericPointerViewModel(Element model) : base(model)
        {
        }

        /// <inheritdoc />
        public override ResizeDirections ResizeDirections => ResizeDirections.Right | ResizeDirections.Left | ResizeDirections.Bottom | ResizeDirections.Top;

        /// <inheritdoc />
        public override AspectRatioBehavior AspectRatioBehavior => AspectRatioBehavior.Maintain;

        /// <inheritdoc/>
        protected override void OnCreatingView(Type valueType, FrameworkElement view)
        {
            base.OnCreatingView(valueType, view);
            // The monitor is kept separately from the helper so the view keeps being tracked after
            // the helper is cleared on close.
            this._viewMonitor = CreateViewMonitor(valueType, this, view);
        }

        /// <inheritdoc/>
        public override void OnRunFinished(PlatformVisual runtimeVisual)
        {
            base.OnRunFinished(runtimeVisual);

            // After a run the arc the runtime view ended with is copied into the model; skipped
            // when the helper or model is not the radial kind.
            if (this.Helper is IProvideViewScaleArc viewScaleArcProvider
                && this.Model is RadialNumericPointerModel radialNumericControlModel)
            {
                radialNumericControlModel.ScaleArc = viewScaleArcProvider.GetRadialNumericPointerScaleArc(runtimeVisual.AsFrameworkElement);
            }
        }

        /// <inheritdoc/>
        protected override NumericControlViewHelper CreateHelper(Type valueType, NumericControlViewModel viewModel, FrameworkElement view)
            => (NumericControlViewHelper)Activator.CreateInstance(typeof(RadialNumericPointerViewHelper<>).MakeGenericType(valueType), viewModel, view);

        /// <inheritdoc />
        protected override void InvertScale(NumericPointerModel numericPointerModel)
        {
            var model = (RadialNumericPointerModel)numericPointerModel;
            model.ScaleArc = ArcSweep.Invert(model.ScaleArc);
        }

        private static IViewMonitor CreateViewMonitor(Type valueType, RadialNumericPointerViewModel radialNumericPointerModel, FrameworkElement numericControlView)
        {
            // Value types with a registered offset type use it; all others use the value type as
            // their own offset type.
            var offsetType = NumericControlViewModel.ValueToOffsetType.ContainsKey(valueType) ? NumericControlViewModel.ValueToOffsetType[valueType] : valueType;

            // Creates an instance of ViewMonitor so that tracking the associated view continues after clearing the view helper on close.
            return (IViewMonitor)Activator.CreateInstance(typeof(RadialNumericPointerViewMonitor<,>).MakeGenericType(valueType, offsetType), radialNumericPointerModel, numericControlView);
        }

        /// <inheritdoc />
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            var helper = this.Helper as ISetRadialNumericPointerProperties;
            // View notifications are muted while a model value is pushed into the view, so the
            // monitor does not write the same change back to the model as a new edit; every path
            // below must turn them back on.
            if (this._viewMonitor != null)
            {
                this._viewMonitor.DisableViewNotifications = true;
            }

            // Without the radial helper every property goes through the base path, but
            // notifications must still be restored before returning.
            if (helper == null)
            {
                base.SetProperty(identifier, value);
                if (this._viewMonitor != null)
                {
                    this._viewMonitor.DisableViewNotifications = false;
                }

                return;
            }

            switch (identifier.Name)
            {
                case "AllowsValueWraparound":
                    helper.SetAllowsValueWraparound((bool)value);
                    break;
                case "ScaleArc":
                    helper.SetScaleArc((ArcSweep)value);
                    break;

                default:
                    base.SetProperty(identifier, value);
                    break;
            }

            if (this._viewMonitor != null)
            {
                this._viewMonitor.DisableViewNotifications = false;
            }
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.ScaleGroupCommand))
                {
                    context.Add(NumericDesignerCommands.ShowScaleCommand, CheckBoxFactory.ForConfigurationPane);
                    context.Add(NumericDesignerCommands.RadialNumericPointerInvertScaleCommand, CheckBoxFactory.ForConfigurationPane);
                    context.Add(NumericDesignerCommands.ScaleLabelsCommandInstance, ChoiceRadioGroupFactory.ForConfigurationPane);
                    context.Add(NumericDesignerCommands.ScaleTickMarksCommandInstance, ChoiceRadioGroupFactory.ForConfigurationPane);
                    context.Add(NumericDesignerCommands.SetScaleMappingCommandInstance, ChoiceRadioGroupFactory.ForConfigurationPane);
                    context.Add(NumericDesignerCommands.TextLabelsCommand);
                    if (context.Selection.HasExactly(1))
                    {
                        context.Add(NumericDesignerCommands.EditTextLabelItemsCommand, NumericPointerTextLabelsEditorVisualFactory.ForConfigurationPane);
                    }
                }
            }
        }

        /// <summary>
        /// Sets properties on a <see cref="RadialNumericPointer{TValue, TOffset}"/> view whose value and offset types are both
        /// the specified data type.
        /// </summary>
        /// <typeparam name="T">The data type of the view.</typeparam>
        protected class RadialNumericPointerViewHelper<T> : NumericPointerViewHelper<T>, ISetRadialNumericPointerProperties, IProvideViewScaleArc
        {
            private readonly RadialNumericPointer<T, T> _view;

            /// <summary>
            /// Initializes a new instance of the <see cref="RadialNumericPointerViewHelper{T}"/> class.
            /// </summary>
            /// <param name="viewModel"><see cref="NumericControlViewModel"/> to initialize the new instance for.</param>
            /// <param name="view">The <see cref="FrameworkElement"/> to initialize the new instance for.</param>
            public RadialNumericPointerViewHelper(RadialNumericPointerViewModel viewModel, FrameworkElement view) : base(viewModel, view)
            {
                this._view = (RadialNumericPointer<T, T>)view;
            }

            /// <inheritdoc/>
            public void SetAllowsValueWraparound(bool allowWraparound)
            {
                this._view.AllowValueWraparound = allowWraparound;
            }

            /// <inheritdoc/>
            public void SetScaleArc(ArcSweep scaleArc)
            {
                this._view.ScaleArc = scaleArc;
            }

            /// <inheritdoc/>
            public override void SetInterval(object interval)
            {
                // Descriptor lookups give generic arithmetic on T; each is assumed present for the
                // numeric types this helper is created for.
                var operatorEquals = DataTypeDescriptors.GetDescriptorInstance<T>() as IOpComparison<T>;
                var operatorSubstraction = DataTypeDescriptors.GetDescriptorInstance<T>() as IOpSubtraction<T, T>;
                var operatorDivision = DataTypeDescriptors.GetDescriptorInstance<T>() as IOpDivision<T, T>;
                var operatorConvertFromInt = DataTypeDescriptors.GetDescriptorInstance<int>() as IOpConversion<int, T>;
                var typeNumeric = DataTypeDescriptors.GetDescriptorInstance<T>() as IOpNumeric<T>;

                // A zero interval means none was set: snapping is turned off and the interval
                // becomes a tenth of the range, e.g. Minimum 0 and Maximum 50 give 5.
                var intervalValue = interval is T typedInterval ? typedInterval : (T)Convert.ChangeType(interval, typeof(T), CultureInfo.InvariantCulture);
                if (operatorEquals.Compare(intervalValue, typeNumeric.Zero) == 0)
                {
                    this._view.CoercionMode = NumericPointerCoercionMode.None;
                    var difference = operatorSubstraction.Subtract(this._view.Range.Maximum, this._view.Range.Minimum);
                    operatorConvertFromInt.TryConvert(10, out var ten);
                    var v = operatorDivision.Divide(difference, ten);
                    this._view.Interval = v;
                    return;
                }

                // Other intervals may arrive boxed as another numeric type, so they are converted
                // with the invariant culture rather than cast.
                this._view.Interval = (T)Convert.ChangeType(interval, typeof(T), CultureInfo.InvariantCulture);
            }

            /// <summary>
            /// Gets the scale arc from the provided view.
            /// </summary>
            /// <param name="runtimeVisual">The visual for which to provide scale arc.</param>
            /// <returns>The scale arc for the radial pointer</returns>
            public ArcSweep GetRadialNumericPointerScaleArc(FrameworkElement runtimeVisual)
            {
                var view = (RadialNumericPointer<T, T>)runtimeVisual;
                return view.ScaleArc;
            }
        }

        /// <summary>
        /// Represents a view monitor for <see cref="RadialNumericPointer{TValue, TOffset}"/>.
        /// </summary>
        /// <typeparam name="T1">The control type for which to track view for.</typeparam>
        /// <typeparam name="T2">	The offset type.</typeparam>
        private sealed class RadialNumericPointerViewMonitor<T1, T2> : ViewMonitor<RadialNumericPointer<T1, T2>, RadialNumericPointerModel>
        {
            /// <summary>
            /// Monitors the ScaleArc dependency property of the <see cref="RadialNumericPointer{TValue, TOffset}"/> control.
            /// </summary>
            public static readonly DependencyProperty ScaleArcProperty =
                DependencyProperty.Register("ScaleArc", typeof(ArcSweep), typeof(RadialNumericPointerViewMonitor<T1, T2>), new PropertyMetadata(OnPropertyChanged));

            private readonly RadialNumericPointer<T1, T2> _view;

            /// <summary>
            /// Initializes a new instance of the <see cref="RadialNumericPointerViewMonitor{T1,T2}"/> class for the view monitor.
            /// </summary>
            /// <param name="owner">The view model for which to initialize the <see cref="RadialNumericPointerViewMonitor{T1,T2}"/>.</param>
            /// <param name="view">The associated <see cref="RadialNumericPointer{TValue, TOffset}"/> for which to track view.</param>
            public RadialNumericPointerViewMonitor(ElementViewModel owner, RadialNumericPointer<T1, T2> view) : base(owner, view, ScaleArcProperty)
            {
                this._view = view;
            }

            /// <summary>
            /// Gets a <see cref="RadialNumericPointerModel"/> instance from a specified <see cref="ElementViewModel"/>.
            /// </summary>
            /// <param name="owner">The view model from which to get the instance of <see cref="RadialNumericPointerModel"/>.</param>
            /// <param name="view">The associated view.</param>
            /// <returns>An instance of <see cref="RadialNumericPointerModel"/>.</returns>
            protected override RadialNumericPointerModel GetModel(ElementViewModel owner, RadialNumericPointer<T1, T2> view)
            {
                return ((RadialNumericPointerViewModel)owner).Model as RadialNumericPointerModel;
            }

            /// <summary>
            /// Sets the value to a model property for a specified property name.
            /// </summary>
            /// <param name="model">The model instance for which to set the property.</param>
            /// <param name="propertyName">The name of the model property.</param>
            /// <param name="value">The value to set for the model property.</param>
            protected override void SetModelProperty(RadialNumericPointerModel model, string propertyName, object value)
            {
                switch (propertyName)
                {
                    case "ScaleArc":
                        var viewModel = (RadialNumericPointerViewModel)this.Owner;
                        var arcSweepViewValue = (ArcSweep)value;

                        // Scale arc value of the view can be either same as Scale arc property of the model, or its inverse.
                        bool delayOtherwiseRejectInvertScale = arcSweepViewValue.SweepAngle.Equals(model.ScaleArc.SweepAngle)
                            && arcSweepViewValue.StartAngle.Equals(model.ScaleArc.StartAngle);
                        if (delayOtherwiseRejectInvertScale)
                        {
                            return;
                        }

                        var arcSweepModelValue = ArcSweep.Invert(model.ScaleArc);
                        // An arc that is exactly the inverse of the model's comes from the
                        // invert-scale command; its model write is queued on the dispatcher and
                        // stored through the dispatcher handle.
                        var invertScale = arcSweepViewValue.SweepAngle.Equals(arcSweepModelValue.SweepAngle)
                            && arcSweepViewValue.StartAngle.Equals(arcSweepModelValue.StartAngle);

                        if (invertScale)
                        {
                            viewModel.InvertScaleDispatcher = Dispatcher.BeginInvoke(
                                                                     new Action(() =>
                                                                     {
                                                                         // The condition is checked again when the queued
                                                                         // write runs, since the model may have changed
                                                                         // meanwhile.
                                                                         if (this.ShouldUpdateModelProperty(model))
                                                                         {
                                                                             base.SetModelProperty(model, propertyName, value);
                                                                         }
                                                                     }));

                            return;
                        }

                        // Any other arc, e.g. from a resize of the sweep, is written to the model
                        // straight away.
                        base.SetModelProperty(model, propertyName, value);
                        break;
                    default:
                        base.SetModelProperty(model, propertyName, value);
                        break;
                }
            }

            /// <inheritdoc/>
            protected override TransactionPurpose GetTransactionPurpose(RadialNumericPointerModel model)
            {
                // Changes made before the view is loaded are recorded as application-defined
                // instead of the base purpose.
                if (!_view.IsLoaded)
                {
                    return TransactionPurpose.NonUser;
                }

                return base.GetTransactionPurpose(model);
            }

            /// <inheritdoc/>
            protected override void SetProperty(RadialNumericPointerModel model, string propertyName, object value)
            {
                switch (propertyName)
                {
                    case "ScaleArc":
                        model.ScaleArc = (ArcSweep)value;
                        break;
                    // Only ScaleArc is monitored here, so other names are ignored.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Provide view scale arc property.
        /// </summary>
        private interface IProvideViewScaleArc
        {
            /// <summary>
            /// Returns the property value from the view.
            /// </summary>
            /// <param name="runtimeVisual">The runtime visual</param>
            /// <returns>The scale arc of the radial slide.</returns>
            ArcSweep GetRadialNumericPointerScaleArc(FrameworkElement runtimeVisual);
        }

        /// <summary>
        /// Sets the properties of a RadialNumericPointer view.
        /// </summary>
        protected interface ISetRadialNumericPointerProperties
        {
            /// <summary>
            /// Sets a <see cref="bool"/> value indicating whether to wrap the value when it exceeds <see cref="PropertyKeys.RadialNumericPointerScaleArc"/>.
            /// </summary>
            /// <param name="allowWraparound">A value indicating whether to wrap the value when it exceeds <see cref="PropertyKeys.RadialNumericPointerScaleArc"/>.</param>
            void SetAllowsValueWraparound(bool allowWraparound);

            /// <summary>
            /// Sets the <see cref="ArcSweep"/> value denoting the angle range for the scale.
            /// </summary>
            /// <param name="scaleArc">The scaleArc value.</param>
            void SetScaleArc(ArcSweep scaleArc);
        }
    }
}
