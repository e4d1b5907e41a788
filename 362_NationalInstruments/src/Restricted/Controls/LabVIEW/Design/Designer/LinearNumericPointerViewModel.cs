/*
 * Provides the design-time base view model for linear numeric pointers. When the view is created,
 * it closes generic helper and view-monitor types over the control's value type through
 * reflection. Model property writes go through SetProperty, which sends orientation, fill and
 * inversion to the helper and mutes the view monitor meanwhile, so the view changes it causes are
 * not written back to the model. The monitor watches the view's IsInverted and defers writing
 * changes to the model through the dispatcher. After a run, OnRunFinished copies the runtime
 * visual's inversion into the model.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Controls.Design;
using System.Windows;
using System.Windows.Controls;


namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Base class for the design-time view models of linear numeric pointers.
    /// </summary>
    public abstract class LinearNumericPointerViewModel : NumericPointerViewModel
    {
        /// <summary>
        /// Stays null until OnCreatingView runs, which is why SetProperty checks it before toggling
        /// notifications.
        /// </summary>
        IViewMonitor _viewMonitor;

        /// <summary>
        /// Constructs a new instance of the LinearNumericPointerViewModel
        /// </summary>
        protected LinearNumericPointerViewModel(Element model) : base(model)
        {
        }


        /// <summary>
        /// Called when the ViewModel creates the view for the element.
        /// </summary>
        protected override void OnCreatingView(Type valueType, FrameworkElement view)
        {
            base.OnCreatingView(valueType, view);

            // Built here rather than in the constructor because the monitor binds to the view,
            // which exists only from this point.
            _viewMonitor = CreateViewMonitor(valueType, this, view);
        }

        /// <inheritdoc />
        public override void OnRunFinished(PlatformVisual runtimeVisual)
        {
            base.OnRunFinished(runtimeVisual);

            // Models that are not a LinearNumericPointerModel are skipped without error.
            var linearNumericPointerModel = Model as LinearNumericPointerModel;
            if (linearNumericPointerModel != null)
            {
                // get new view state
                if (Helper is IProvideViewIsInverted provideViewIsInverted)
                {
                    // Only helpers implementing IProvideViewIsInverted can supply the value; the
                    // runtime visual must be a LinearNumericPointer<T, T> for that helper's cast.
                    linearNumericPointerModel.IsInverted = provideViewIsInverted.GetLinearNumericPointerIsInverted(runtimeVisual.AsFrameworkElement);
                }
            }
        }

        /// <summary>
        /// Creates the NumericControlViewHelper
        /// </summary>
        protected override NumericControlViewHelper CreateHelper(Type valueType,
            NumericControlViewModel viewModel, FrameworkElement view)
        {
            // Closes the helper over the value type at runtime, so a double value type yields
            // LinearNumericPointerViewHelper<double>; the argument array must match its (view
            // model, view) constructor.
            return (NumericControlViewHelper)Activator.CreateInstance(
                typeof (LinearNumericPointerViewHelper<>).MakeGenericType(valueType),
                new object[] {viewModel, view});
        }

        /// <summary>
        /// Creates view monitor
        /// </summary>
        static IViewMonitor CreateViewMonitor(Type valueType,
            LinearNumericPointerViewModel linearNumericPointerViewModel,
            FrameworkElement numericControlView)
        {
            // A value type with no entry in ValueToOffsetType uses itself as the offset type, so
            // the monitor then has TValue equal to TOffset.
            Type offsetType = NumericControlViewModel.ValueToOffsetType.ContainsKey(valueType) ? NumericControlViewModel.ValueToOffsetType[valueType] : valueType;

            // The view passed must be a LinearNumericPointer<valueType, offsetType> so that the
            // monitor's constructor matches these arguments.
            return (IViewMonitor)Activator.CreateInstance(
                typeof (LinearNumericPointerViewMonitor<,>).MakeGenericType(valueType, offsetType),
                new object[] {linearNumericPointerViewModel, numericControlView });
        }

        /// <summary>
        /// Set the scale invert.
        /// </summary>
        /// <param name="numericPointerModel">The NumericPointerModel to update.</param>
        protected override void InvertScale(NumericPointerModel numericPointerModel)
        {
            // The caller must pass a LinearNumericPointerModel; any other type makes this cast
            // throw InvalidCastException.
            var linearNumericPointerModel = (LinearNumericPointerModel)numericPointerModel;
            linearNumericPointerModel.IsInverted = !linearNumericPointerModel.IsInverted;
        }

        /// <summary>
        /// Sets the property on the Model or the Helper.
        /// </summary>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // Null when the helper lacks this interface, in which case every property falls
            // through to the base implementation.
            var linearNumericPointerViewHelper = Helper as ISetLinearNumericPointerProperties;

            if (_viewMonitor != null)
            {
                // While the model pushes values into the view, such as SetIsInverted below, the
                // monitor must not write the resulting view changes back into the model.
                _viewMonitor.DisableViewNotifications = true;
            }

            if (linearNumericPointerViewHelper == null)
            {
                base.SetProperty(identifier, value);
            }
            else
            {
                switch (identifier.Name)
                {
                    case "Orientation":
                        linearNumericPointerViewHelper.SetOrientation(((SMOrientation)value));
                        break;
                    case "Fill":
                        linearNumericPointerViewHelper.SetFill(value as SMBrush);
                        break;
                    case "IsInverted":
                        // The value must be a boxed bool, or unboxing throws.
                        linearNumericPointerViewHelper.SetIsInverted((bool)value);
                        break;
                    default:
                        base.SetProperty(identifier, value);
                        break;
                }
            }

            if (_viewMonitor != null)
            {
                _viewMonitor.DisableViewNotifications = false;
            }
        }

        /// <inheritdoc/>
        public override ResizeAdornerOptions GetResizeAdornerOptions(bool softSelect)
        {
            var options = base.GetResizeAdornerOptions(softSelect);

            // Replaces the base resize helper; ProxiedElement must be a FrameworkElement for this
            // cast.
            options.ResizeAdornerHelper = new LinearNumericPointerResizeAdornerHelper(EditControl, this, (FrameworkElement)ProxiedElement);

            return options;
        }

        /// <summary>
        /// Gets the calculated min size.
        /// </summary>
        /// <returns></returns>
        internal Size CalculatedMinSize()
        {
            // Falls back to an empty 0 x 0 size when the helper does not implement
            // IGetCalculatedMinSize.
            return Helper is IGetCalculatedMinSize getCalculatedMinSize ? getCalculatedMinSize.CalculatedMinSize() : new Size();
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            // Commands added inside each using block go into the group that block opened, so the
            // fill colour command sits in the content font subgroup nested under visual style.
            using (context.AddConfigurationPaneContent())
            {
                using (IDisposable visualStyleCheckBoxes = context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                {
                    using (context.AddGroup(ContentFontSettingCommand.ContentFontSubgroupCommand))
                    {
                        context.Add(NumericDesignerCommands.FillColorCommand, ColorBoxFactory.ForConfigurationPane);
                    }
                }

                using (IDisposable visualStyleCheckBoxes2 = context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                {
                    context.Add((NumericDesignerCommands.OrientationCommandInstance),
                        ChoiceRadioGroupFactory.ForConfigurationPane);
                }

                using (IDisposable visualStyleCheckBoxes3 = context.AddGroup(ConfigurationPaneCommands.ScaleGroupCommand))
                {
                    context.Add((NumericDesignerCommands.ShowScaleCommand),
                        CheckBoxFactory.ForConfigurationPane);

                    context.Add((NumericDesignerCommands.LinearNumericPointerInvertScaleCommand), CheckBoxFactory.ForConfigurationPane);

                    context.Add((NumericDesignerCommands.ScaleLabelsCommandInstance),
                        ChoiceRadioGroupFactory.ForConfigurationPane);

                    context.Add((NumericDesignerCommands.SetScaleMappingCommandInstance),
                        ChoiceRadioGroupFactory.ForConfigurationPane);

                    context.Add((NumericDesignerCommands.ScaleTickMarksCommandInstance),
                        ChoiceRadioGroupFactory.ForConfigurationPane);

                    context.Add(NumericDesignerCommands.TextLabelsCommand);

                    // Don't allow the text labels editor to be used with a multi-selection
                    if (context.Selection.HasExactly(1))
                    {
                        context.Add(NumericDesignerCommands.EditTextLabelItemsCommand, NumericPointerTextLabelsEditorVisualFactory.ForConfigurationPane);
                    }

                }
            }
        }

        /// <summary>
        /// NumericPointerViewHelper derived from NumericControlViewHelper specific for the Runtime LinearNumericPointer.
        /// </summary>
        protected class LinearNumericPointerViewHelper<T> : NumericPointerViewHelper<T>,
            ISetLinearNumericPointerProperties, IGetCalculatedMinSize, IProvideViewIsInverted
        {
            /// <summary>
            /// The cast in the constructor requires the value and offset types to be equal for this
            /// helper.
            /// </summary>
            readonly LinearNumericPointer<T, T> _view;

            /// <summary>
            /// Constructs a new instance of the LinearNumericPointerViewHelper
            /// </summary>
            public LinearNumericPointerViewHelper(LinearNumericPointerViewModel viewModel, FrameworkElement view)
                : base(viewModel, view)
            {
                _view = (LinearNumericPointer<T, T>)view;
            }

            /// <summary>
            /// Sets the orientation.
            /// </summary>
            public void SetOrientation(SMOrientation orientation)
            {
                // Any orientation other than Horizontal maps to Vertical.
                _view.Orientation = orientation == SMOrientation.Horizontal ? Orientation.Horizontal : Orientation.Vertical;

                var linearNumericPointerModel = (LinearNumericPointerModel)ViewModel.Model;

                // Reads the scale location back from the view after the orientation change, so the
                // model follows whatever location the view chose for the new orientation.
                linearNumericPointerModel.ScaleLocation = _view.ScaleLocation;

                // Reapplies the model's label presenter; CreateLabelPresenter adds padding only
                // for vertical orientation, and the side depends on the scale location just
                // updated.
                SetLabelPresenter(linearNumericPointerModel.LabelPresenter);

                var frameworkElement = ViewModel.View.AsFrameworkElement;

                // Reset height or width to NaN.
                //Default size has changed depending on orientation. When orientation is changed,
                //the size must change so that we are using the default size.
                if (frameworkElement != null)
                {
                    // Only a dimension the model has not explicitly set is reset to NaN. For
                    // example, switching to horizontal with no stored Height clears Height so
                    // layout falls back to the default.
                    if (_view.Orientation == Orientation.Horizontal &&
                        !linearNumericPointerModel.IsSet(VisualModel.HeightSymbol))
                    {
                        frameworkElement.Height = double.NaN;
                    }
                    else if (_view.Orientation == Orientation.Vertical &&
                        !linearNumericPointerModel.IsSet(VisualModel.WidthSymbol))
                    {
                        frameworkElement.Width = double.NaN;
                    }
                }
            }

            /// <summary>
            /// Sets the Fill brush.
            /// </summary>
            public void SetFill(SMBrush brush)
            {
                // A null brush leaves the fill null.
                var framworkBrush = brush?.AsBrush;
                _view.Fill = framworkBrush;

                // Keeps the local theme colour override in step with the fill just set.
                NationalInstruments.Controls.Primitives.ThemeColorOverrideHelper.UpdateLocalThemeColorAndAssociatedBrushes(_view, "brush01", framworkBrush);
            }

            /// <summary>
            /// Sets whether the scale is inverted.
            /// </summary>
            public void SetIsInverted(bool isInverted)
            {
                _view.IsInverted = isInverted;
            }

            /// <inheritdoc/>
            protected override ValuePresenter CreateLabelPresenter(string presenter)
            {
                // The base may return null; only vertical orientation changes the result here.
                var valuePresenter = base.CreateLabelPresenter(presenter);

                if (_view.Orientation == Orientation.Vertical)
                {
                    // With the scale on the Far side the label gets 4 units of right padding;
                    // otherwise it gets 4 units of left padding.
                    Thickness thickness = _view.ScaleLocation == NationalInstruments.Controls.RelativeLocation.Far ? new Thickness { Right = 4 } : new Thickness { Left = 4 };

                    // A non-null presenter is assumed to be a ValueFormatter and only has its
                    // padding replaced.
                    if (valuePresenter == null)
                    {
                        valuePresenter = new GeneralValueFormatter("G6", "0.00E0")
                        {
                            Padding = thickness
                        };
                    }
                    else
                    {
                        ((ValueFormatter)valuePresenter).Padding = thickness;
                    }
                }

                // In horizontal orientation the base presenter is returned unchanged.
                return valuePresenter;
            }

            public Size CalculatedMinSize()
            {
                // A fixed 10 x 10 minimum, regardless of orientation or value type.
                return new Size(10, 10);
            }

            public bool GetLinearNumericPointerIsInverted(FrameworkElement runtimeVisual)
            {
                // The runtime visual must be a LinearNumericPointer<T, T>.
                return ((LinearNumericPointer<T, T>) runtimeVisual).IsInverted;
            }
        }

        /// <summary>
        /// ViewMonitor for NumericPointer.  Synchronizes property changes between the WPF view and the SourceModel.
        /// </summary>
        sealed class LinearNumericPointerViewMonitor<TValue, TOffset> : ViewMonitor<LinearNumericPointer<TValue, TOffset>, LinearNumericPointerModel>
        {
            /// <summary>
            /// The ViewMonitor constructor binds this property to the view's property of the same
            /// name, so each view change arrives in OnPropertyChanged.
            /// </summary>
            public static readonly DependencyProperty IsInvertedProperty = DependencyProperty.Register(
                "IsInverted",
                typeof(bool),
                typeof(LinearNumericPointerViewMonitor<TValue, TOffset>),
                new PropertyMetadata(OnPropertyChanged));

            public LinearNumericPointerViewMonitor(ElementViewModel owner, LinearNumericPointer<TValue, TOffset> view)
                : base(owner, view, IsInvertedProperty)
            {
            }

            protected override LinearNumericPointerModel GetModel(ElementViewModel owner, LinearNumericPointer<TValue, TOffset> view)
            {
                // Ignores both parameters and takes the model from Owner, which must be a
                // LinearNumericPointerViewModel.
                return ((LinearNumericPointerViewModel)Owner).Model as LinearNumericPointerModel;
            }

            protected override void SetModelProperty(LinearNumericPointerModel model, string propertyName, object value)
            {
                switch (propertyName)
                {
                    case "IsInverted":
                        // When the view differs from the model, the write is deferred to the
                        // dispatcher and the pending operation is stored on the owner.
                        // ShouldUpdateModelProperty is checked again when the operation runs,
                        // because notifications may have been disabled or a rollback begun by
                        // then.
                        if (!model.IsInverted.Equals((bool)value))
                        {
                            ((LinearNumericPointerViewModel)Owner).InvertScaleDispatcher = Dispatcher.BeginInvoke(new Action(() =>
                            {
                                if (ShouldUpdateModelProperty(model))
                                {
                                    // Call the base implementation directly since we know we should update the model.
                                    base.SetModelProperty(model, propertyName, value);
                                }
                            }));
                            // Returning here keeps the base call below from writing the same value
                            // immediately as well.
                            return;
                        }
                        break;
                }

                // Equal IsInverted values and any other property are handled synchronously by the
                // base.
                base.SetModelProperty(model, propertyName, value);
            }

            protected override void SetProperty(LinearNumericPointerModel model, string propertyName, object value)
            {
                switch (propertyName)
                {
                    case "IsInverted":
                        // Only IsInverted is written, matching the single property this monitor
                        // registers; other names are ignored.
                        model.IsInverted = (bool)value;
                        break;
                }
            }
        }

        /// <summary>
        /// Sets the linear numeric pointer properties on view helpers.
        /// </summary>
        protected interface ISetLinearNumericPointerProperties
        {
            void SetOrientation(SMOrientation orientation);
            void SetFill(SMBrush brush);
            void SetIsInverted(bool isInverted);
        }

        /// <summary>
        ///  Get the calculated min size.
        /// </summary>
        protected interface IGetCalculatedMinSize
        {
            Size CalculatedMinSize();
        }

        /// <summary>
        /// Lets OnRunFinished read the inversion state from the runtime visual without knowing the
        /// helper's generic type argument.
        /// </summary>
        interface IProvideViewIsInverted
        {
            bool GetLinearNumericPointerIsInverted(FrameworkElement runtimeVisual);
        }
    }
}
