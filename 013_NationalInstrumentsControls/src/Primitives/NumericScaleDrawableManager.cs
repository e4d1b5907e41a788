using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;

using Thickness = System.Windows.Thickness;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Specifies whether the drawable numeric scale should be used and provides additional drawable scale initialization functionality.
    /// </summary>
    public static class NumericScaleDrawableManager
    {
        public static readonly DependencyProperty UseDrawableScaleForSliderProperty =
            DependencyProperty.RegisterAttached(
                "UseDrawableScaleForSlider",
                typeof(bool),
                typeof(NumericScaleDrawableManager),
                new PropertyMetadata(false, new PropertyChangedCallback(UseDrawableScaleForSliderChanged)));

        public static readonly DependencyProperty UseDrawableScaleForGaugeProperty =
            DependencyProperty.RegisterAttached(
                "UseDrawableScaleForGauge",
                typeof(bool),
                typeof(NumericScaleDrawableManager),
                new PropertyMetadata(false, new PropertyChangedCallback(UseDrawableScaleForGaugeChanged)));

        public static readonly DependencyProperty UseDrawableScaleForKnobProperty =
            DependencyProperty.RegisterAttached(
                "UseDrawableScaleForKnob",
                typeof(bool),
                typeof(NumericScaleDrawableManager),
                new PropertyMetadata(false, new PropertyChangedCallback(UseDrawableScaleForKnobChanged)));

        public static readonly DependencyProperty UseDrawableScaleForMeterProperty =
            DependencyProperty.RegisterAttached(
                "UseDrawableScaleForMeter",
                typeof(bool),
                typeof(NumericScaleDrawableManager),
                new PropertyMetadata(false, new PropertyChangedCallback(UseDrawableScaleForMeterChanged)));

        public static readonly DependencyProperty ScaleDrawableProperty =
            DependencyProperty.RegisterAttached(
                "ScaleDrawable",
                typeof(RelativePanel),
                typeof(NumericScaleDrawableManager),
                new PropertyMetadata(null, new PropertyChangedCallback(ScaleDrawableChanged)));

        public static readonly DependencyProperty RadialPointerRenderOwnerProperty =
            DependencyProperty.RegisterAttached(
                "RadialPointerRenderOwner",
                typeof(NumericPointerViewModel),
                typeof(NumericScaleDrawableManager),
                new PropertyMetadata(null, new PropertyChangedCallback(RadialPointerRenderOwnerChanged)));

        public static readonly DependencyProperty SpindleCenterProperty =
            DependencyProperty.RegisterAttached(
                "SpindleCenter",
                typeof(Point),
                typeof(NumericScaleDrawableManager),
                new PropertyMetadata(new Point(0, 0)));

        /// <summary>
        /// Gets the DP value of whether drawable scale should be used for this slider.
        /// </summary>
        /// <param name="element">The element.</param> 
        /// <returns> The value of whether the drawable scale should be used.</returns>
        public static bool GetUseDrawableScaleForSlider(Control element)
        {
            element.NotNull("element");
            return (bool)element.GetValue(UseDrawableScaleForSliderProperty);
        }

        /// <summary>
        /// Sets the DP value of whether drawable scale should be used for this slider.
        /// </summary>
        /// <param name="element">The element to set the value on.</param> 
        /// <param name="value">The new value of the property.</param>
        public static void SetUseDrawableScaleForSlider(Control element, bool value)
        {
            element.NotNull("element");
            element.SetValue(UseDrawableScaleForSliderProperty, value);
        }

        /// <summary>
        /// Gets the DP value of whether drawable scale should be used for this gauge.
        /// </summary>
        /// <param name="element">The element.</param> 
        /// <returns> The value of whether the drawable scale should be used.</returns>
        public static bool GetUseDrawableScaleForGauge(Control element)
        {
            element.NotNull("element");
            return (bool)element.GetValue(UseDrawableScaleForGaugeProperty);
        }

        /// <summary>
        /// Sets the DP value of whether drawable scale should be used for this gauge.
        /// </summary>
        /// <param name="element">The element to set the value on.</param> 
        /// <param name="value">The new value of the property.</param>
        public static void SetUseDrawableScaleForGauge(Control element, bool value)
        {
            element.NotNull("element");
            element.SetValue(UseDrawableScaleForGaugeProperty, value);
        }

        /// <summary>
        /// Gets the DP value of whether drawable scale should be used for this knob.
        /// </summary>
        /// <param name="element">The element.</param> 
        /// <returns> The value of whether the drawable scale should be used.</returns>
        public static bool GetUseDrawableScaleForKnob(Control element)
        {
            element.NotNull("element");
            return (bool)element.GetValue(UseDrawableScaleForKnobProperty);
        }

        /// <summary>
        /// Sets the DP value of whether drawable scale should be used for this knob.
        /// </summary>
        /// <param name="element">The element to set the value on.</param> 
        /// <param name="value">The new value of the property.</param>
        public static void SetUseDrawableScaleForKnob(Control element, bool value)
        {
            element.NotNull("element");
            element.SetValue(UseDrawableScaleForKnobProperty, value);
        }

        /// <summary>
        /// Gets the DP value of whether drawable scale should be used for this meter.
        /// </summary>
        /// <param name="element">The element.</param> 
        /// <returns> The value of whether the drawable scale should be used.</returns>
        public static bool GetUseDrawableScaleForMeter(Control element)
        {
            element.NotNull("element");
            return (bool)element.GetValue(UseDrawableScaleForMeterProperty);
        }

        /// <summary>
        /// Sets the DP value of whether drawable scale should be used for this meter.
        /// </summary>
        /// <param name="element">The element to set the value on.</param> 
        /// <param name="value">The new value of the property.</param>
        public static void SetUseDrawableScaleForMeter(Control element, bool value)
        {
            element.NotNull("element");
            element.SetValue(UseDrawableScaleForMeterProperty, value);
        }

        /// <summary>
        /// Gets the DP value of the panel containing the scale.
        /// </summary>
        /// <param name="element">The element.</param> 
        /// <returns> The panel containing the scale.</returns>
        public static RelativePanel GetScaleDrawable(DependencyObject element)
        {
            element.NotNull("element");
            return (RelativePanel)element.GetValue(ScaleDrawableProperty);
        }

        /// <summary>
        /// Sets the DP value of the panel containing the scale.
        /// </summary>
        /// <param name="element">The element containing the scale, generally the LinearNumeric.</param> 
        /// <param name="value">The panel containing the scale.</param>
        public static void SetScaleDrawable(DependencyObject element, RelativePanel value)
        {
            element.NotNull("element");
            element.SetValue(ScaleDrawableProperty, value);
        }

        /// <summary>
        /// Gets the DP value of the Radial Pointer Render Owner.
        /// </summary>
        /// <param name="element">The element to get the value on. Generally, this is the element that needs to be 
        /// rendered in the shape of the pointer.</param>
        /// <returns> The view model containing information like scale arc, and orientation, which are required for rendering the element as per the shape of the pointer to be rendered.</returns>
        public static NumericPointerViewModel GetRadialPointerRenderOwner(FrameworkElement element)
        {
            element.NotNull("element");
            return (NumericPointerViewModel)element.GetValue(RadialPointerRenderOwnerProperty);
        }

        /// <summary>
        /// Sets the DP value of the Radial Pointer Render Owner.
        /// </summary>
        /// <param name="element">The element that will be rendered on. This will generally not be rendered on the actual linear numeric, that should be the owner of the RadialPointerRenderOwner.</param>
        /// <param name="value">The new values of Radial Pointer Render Owner.</param>
        public static void SetRadialPointerRenderOwner(FrameworkElement element, NumericPointerViewModel value)
        {
            element.NotNull("element");
            element.SetValue(RadialPointerRenderOwnerProperty, value);
        }

        /// <summary>
        /// Gets the DP value of the Spindle Center. Spindle center is the point about which the numeric pointer's drawing is rotated.
        /// </summary>
        /// <param name="element">The element to get the value on. This is generally the element that has the RadialPointerRenderOwner defined.</param>
        /// <returns> The value of Spindle Center containing the center of the item contained in RadialPointerRenderOwner.</returns>
        public static Point GetSpindleCenter(FrameworkElement element)
        {
            element.NotNull("element");
            return (Point)element.GetValue(SpindleCenterProperty);
        }

        /// <summary>
        /// Sets the DP value of the Spindle Center. Spindle center is the point about which the numeric pointer's drawing is rotated.
        /// </summary>
        /// <param name="element">The element to get the value on. This is generally the element that has the RadialPointerRenderOwner defined.</param>
        /// <param name="value">The new value of the spindle center of the numeric pointer.</param>
        public static void SetSpindleCenter(FrameworkElement element, Point value)
        {
            element.NotNull("element");
            element.SetValue(SpindleCenterProperty, value);
        }

        /// <summary>
        /// Runs only when the flag turns on. Turning it off leaves the panel, listeners and Tag in
        /// place. Each time it turns on, a new panel and new listeners replace the old ones.
        /// </summary>
        private static void UseDrawableScaleForSliderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if(!(bool)e.NewValue)
            {
                return;
            }

            // The panel must be stored as ScaleDrawable before the listeners are wired, because
            // ScaleDrawableChanged sets the panel's pointer source and text formatting binding.
            var containingPanel = GetSliderRootPanel((Control)d);
            SetScaleDrawable(d, containingPanel);

            // The slider panel's first child is the ScaleHost added in GetSliderRootPanel. The
            // cast yields null if another child is inserted ahead of it.
            var scaleHost = containingPanel.Children[0] as ScaleHost;
            Control linearControl = d as Control;

            // The listener watches RelativeValue on the panel's DataContext.
            var dataContextListener = new DependencyPropertyListener(containingPanel.DataContext as DependencyObject, "RelativeValue");
            var templateListener = new DependencyPropertyListener(linearControl, Control.TemplateProperty);

            dataContextListener.Changed += (i,u) =>
            {
                // The first child of the control is the template root. No children, or an empty
                // root, means the template has not been applied yet.
                if(VisualTreeHelper.GetChildrenCount(linearControl) == 0 ||
                    VisualTreeHelper.GetChildrenCount(VisualTreeHelper.GetChild(linearControl, 0)) == 0)
                {
                    //The template is not instantiated yet, so invalidate visuals to refresh the element
                    linearControl.InvalidateVisual();
                }
            };

            // A new template brings fresh visuals, so the guideline binding is applied again.
            templateListener.Changed += (x, @as) =>
            {
                SetValueGuidelineCollection(linearControl, scaleHost);
            };

            if (scaleHost != null)
            {
                // A change in the scale host's layout can change how much room the slider needs,
                // so the slider is measured again.
                scaleHost.Invalidated += (bt, by) =>
                    {
                        linearControl.InvalidateMeasure();
                    };
            }
            // Applied once now, in case the template is already pending.
            SetValueGuidelineCollection(linearControl, scaleHost);

            //We must keep a reference to this listener to prevent garbage collection
            linearControl.Tag = Create.Pair(dataContextListener, templateListener);
        }

        /// <summary>
        /// Binds the scale host's value guidelines to the control's Orientation. It only does so
        /// while the template is not yet instantiated; once the template exists, the existing
        /// binding is left unchanged.
        /// </summary>
        private static void SetValueGuidelineCollection(Control linearControl, ScaleHost hostedNearScale)
        {
            //We need to flip the horizontal and vertical guidelines around depending upon orientation
            //as some preset locations generate scales and pointers along the other edge
            //i.e. horizontal top location is scaled along the horizontal guidelines
            //vertical top location is scaled along the vertical guidelines
            var converter = new OrientationToValueGuidelineCollectionConverter();
            // The control is both the binding source and the converter parameter, so the converter
            // reads guidelines from the same control whose Orientation changed.
            var valueGuidelineCollectionBinding = Create.Binding(
                linearControl,
                "Orientation",
                converter,
                linearControl,
                BindingMode.Default);

            if (VisualTreeHelper.GetChildrenCount(linearControl) == 0 ||
                    VisualTreeHelper.GetChildrenCount(VisualTreeHelper.GetChild(linearControl, 0)) == 0)
            {
                //if the template hasn't loaded yet, and we set this binding, it will load the expired binding. 
                //So clear the old binding as well first. 
                LinearNumericGuidelineManager.SetValueGuidelineCollection(hostedNearScale, null);
                // This runs after the null assignment above, so the fresh binding is the one that
                // takes effect.
                hostedNearScale.SetBinding(LinearNumericGuidelineManager.ValueGuidelineCollectionProperty, valueGuidelineCollectionBinding);
            }
        }

        /// <summary>
        /// Turning the flag off does nothing here, so a panel built earlier stays attached as
        /// ScaleDrawable.
        /// </summary>
        private static void UseDrawableScaleForGaugeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                var containingPanel = GetGaugeRootPanel((Control)d);
                SetScaleDrawable(d, containingPanel);
            }
        }

        /// <summary>
        /// Same as the gauge handler, but builds the meter panel; a false value leaves any earlier
        /// panel in place.
        /// </summary>
        private static void UseDrawableScaleForMeterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                var containingPanel = GetMeterRootPanel((Control)d);
                SetScaleDrawable(d, containingPanel);
            }
        }

        /// <summary>
        /// Same as the gauge handler, but builds the knob panel; a false value leaves any earlier
        /// panel in place.
        /// </summary>
        private static void UseDrawableScaleForKnobChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                var containingPanel = GetKnobRootPanel((Control)d);
                SetScaleDrawable(d, containingPanel);
            }
        }

        /// <summary>
        /// Makes the control the source for the pointer view model on the new panel. Text
        /// formatting is bound only when the owner is a Control; a null panel does nothing.
        /// </summary>
        private static void ScaleDrawableChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var scalePanel = e.NewValue as RelativePanel;
            if (scalePanel != null)
            {
                var control = d as Control;
                NumericPointerViewModel.SetSource(scalePanel, control);

                if (control != null)
                {
                    Binding textFormattingBinding = Create.Binding(
                        control,
                        TextOptions.TextFormattingModeProperty,
                        null,
                        null,
                        BindingMode.OneWay);
                    // Has no effect on a OneWay binding.
                    textFormattingBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    BindingOperations.SetBinding(scalePanel, TextOptions.TextFormattingModeProperty, textFormattingBinding);
                }
            }
        }

        /// <summary>
        /// Acts only when the target is a RenderElement and the new owner is non-null. Clearing the
        /// owner leaves the old draw action and listener in place.
        /// </summary>
        private static void RadialPointerRenderOwnerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var renderElement = d as RenderElement;
            var viewModel = e.NewValue as NumericPointerViewModel;
            if (renderElement != null && viewModel != null)
            {
                // A redraw is needed each time RelativeValue changes, because the pointer angle is
                // computed inside the draw action.
                DependencyPropertyListener listener = new DependencyPropertyListener(viewModel, "RelativeValue");

                //Set Dependency Property Listener to invalidate visuals
                listener.Changed += (i, t) =>
                    {
                        renderElement.InvalidateVisual();
                    };
                // Tag keeps the listener alive. It replaces any earlier Tag, including a listener
                // from a previous owner.
                renderElement.Tag = listener;

                //Set draw action and invalidate visuals
                SetRadialPointerDrawAction(renderElement, viewModel);
                renderElement.InvalidateVisual();
            }
        }

        /// <summary>
        /// The meter flag on the owner picks which pivot the pointer uses. The owner must be a
        /// Control, because the getter rejects null.
        /// </summary>
        private static void SetRadialPointerDrawAction(RenderElement renderElement, NumericPointerViewModel viewModel)
        {
            IRadialNumericPointerControl radialControl = viewModel.RadialOwner;
            // This throws if RadialOwner is not a Control, since the as-cast yields null and the
            // getter rejects null.
            bool isMeter = GetUseDrawableScaleForMeter(radialControl as Control);

            //Set custom Draw Action
            renderElement.DrawAction = isMeter ?
                GetMeterPointerDrawAction(radialControl, viewModel, renderElement) :
                GetGaugeAndKnobPointerDrawAction(radialControl, viewModel, renderElement);
        }

        /// <summary>
        /// The gauge and knob pointer pivots around the centre of the render element.
        /// </summary>
        private static Action<DrawingContext> GetGaugeAndKnobPointerDrawAction(IRadialNumericPointerControl radialControl, NumericPointerViewModel viewModel, RenderElement renderElement)
        {
            return context =>
                {
                    // This maps the value onto the arc. For example, StartAngle 0, SweepAngle 180
                    // and RelativeValue 0.5 give 90 degrees.
                    double translatedValueAngle = radialControl.ScaleArc.StartAngle + radialControl.ScaleArc.SweepAngle * viewModel.RelativeValue;
                    // The rotation is 90 minus the angle, so a value at 90 degrees draws the image
                    // unrotated. With StartAngle 0, an empty value rotates it by 90 degrees.
                    RotateTransform rotationRight = new RotateTransform(90.0 - translatedValueAngle)
                    {
                        CenterX = renderElement.RenderSize.Width / 2.0,
                        CenterY = renderElement.RenderSize.Height / 2.0
                    };

                    var imagesCollection = NumericRenderProperties.GetPointerBackgroundImage(radialControl as DependencyObject);
                    // This push must be matched by the Pop below, or later drawing in this context
                    // stays rotated.
                    context.PushTransform(rotationRight);

                    List<NineGridData> imagesToRender = new List<NineGridData>();
                    // Items that are not NineGridData are added as null entries.
                    imagesCollection.DataSource.ForEach(x => imagesToRender.Add(x as NineGridData));

                    GuidelineLayout.BeginLayout(
                        imagesToRender,
                        GuidelineCollection.GetHorizontalGuidelines(radialControl as FrameworkElement),
                        GuidelineCollection.GetVerticalGuidelines(radialControl as FrameworkElement),
                        renderElement.RenderSize)
                        .RenderAll(radialControl as FrameworkElement, context);

                    context.Pop();
                };
        }

        /// <summary>
        /// The meter pointer pivots on the scale's spindle rather than the element centre.
        /// </summary>
        private static Action<DrawingContext> GetMeterPointerDrawAction(IRadialNumericPointerControl radialControl, NumericPointerViewModel viewModel, RenderElement renderElement)
        {
            return context =>
            {
                double translatedValueAngle = radialControl.ScaleArc.StartAngle + radialControl.ScaleArc.SweepAngle * viewModel.RelativeValue;

                //The spindle center for meter is the spindlecenter of the scale, which is on the vertical guidelines
                var verticalGuidelines = GuidelineCollection.GetVerticalGuidelines(radialControl as FrameworkElement);
                // This looks for the guideline whose Id is "SpindleCenter" among the vertical
                // guidelines.
                var scaleSpindleCenter = verticalGuidelines.FirstOrDefault(x=>x.Id == "SpindleCenter");
                // Without that guideline the pivot sits on the bottom edge. For example, Height
                // 100 and EndMargin 20 put the pivot at Y 80.
                double edgeMargin = scaleSpindleCenter == null? 0: scaleSpindleCenter.EndMargin;

                RotateTransform rotationRight = new RotateTransform(90.0 - translatedValueAngle)
                {
                    CenterX = renderElement.RenderSize.Width / 2.0,
                    CenterY = renderElement.RenderSize.Height - edgeMargin
                };

                var imagesCollection = NumericRenderProperties.GetPointerBackgroundImage(radialControl as DependencyObject);
                // This push must be matched by the Pop below.
                context.PushTransform(rotationRight);

                List<NineGridData> imagesToRender = new List<NineGridData>();
                imagesCollection.DataSource.ForEach(x => imagesToRender.Add(x as NineGridData));

                GuidelineLayout.BeginLayout(
                    imagesToRender,
                    GuidelineCollection.GetHorizontalGuidelines(radialControl as FrameworkElement),
                    verticalGuidelines,
                    renderElement.RenderSize)
                    .RenderAll(radialControl as Control, context);

                context.Pop();
            };
        }

        /// <summary>
        /// The panel's visibility follows the scale host's presenter. The converter redraws the
        /// owner on every evaluation as a side effect.
        /// </summary>
        private static void SetScaleVisibilityBinding(RelativePanel hostPanel, Control owner, ScaleHost scaleHost)
        {
            var scaleVisibilityBinding = new Binding("Presenter.DesiredVisibility")
            {
                Mode = BindingMode.OneWay,
                Converter = new ForceRenderConverter(),
                ConverterParameter = owner,
                Source = scaleHost
            };

            hostPanel.SetBinding(UIElement.VisibilityProperty, scaleVisibilityBinding);
        }

        //We need to force update the fast template stuff too
        private sealed class ForceRenderConverter : System.Windows.Data.IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                ForceRenderFastTemplate(parameter.AssertType<Control>());
                return value;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// The slider panel stretches between the four Scale* guidelines. Its first child must stay
        /// the ScaleHost that UseDrawableScaleForSliderChanged reads.
        /// </summary>
        private static RelativePanel GetSliderRootPanel(Control owner)
        {
            var panel = new RelativeCartesianHostPanel();
            SetCommonProperties(owner, panel);
            GuidelinePanel.SetLeftPositionMode(panel, GuidelineItemPositionMode.PositionOnGuideline);
            GuidelinePanel.SetTopPositionMode(panel, GuidelineItemPositionMode.PositionOnGuideline);
            GuidelinePanel.SetHeightSizeMode(panel, GuidelineItemSizeMode.SizeToGuideline);
            GuidelinePanel.SetWidthSizeMode(panel, GuidelineItemSizeMode.SizeToGuideline);

            GuidelinePanel.SetLeftGuideline(panel, "ScaleLeft");
            GuidelinePanel.SetTopGuideline(panel, "ScaleTop");
            GuidelinePanel.SetRightGuideline(panel, "ScaleRight");
            GuidelinePanel.SetBottomGuideline(panel, "ScaleBottom");

            // The position is always Near (left or top); the side the scale appears on comes from the edge
            // binding.
            var item = GetLinearScaleHost(owner, RelativePosition.Near);
            SetScaleVisibilityBinding(panel, owner, item);
            panel.Children.Add(item);

            Drawable.SetRenderContext(panel, owner);

            // Any panel invalidation also refreshes the owner when it renders through the fast
            // template.
            panel.Invalidated+= (object sender, EventArgs args)=>
                {
                    ForceRenderFastTemplate(owner);
                };
            return panel;
        }

        /// <summary>
        /// These bindings have no explicit source, so the "LinearOwner.*" paths resolve against the
        /// host's DataContext. The visibility binding uses the host itself as its source.
        /// </summary>
        private static ScaleHost GetLinearScaleHost(Control owner, RelativePosition position)
        {
            var scaleHost = new ScaleHost(owner);

            var bindingScale = new Binding("LinearOwner.Scale")
            {
                Mode = BindingMode.OneWay
            };

            scaleHost.SetBinding(ScaleHost.ScaleProperty, bindingScale);

            CreatePropertyListenersForScaleHost(owner, scaleHost);

            var bindingRange = new Binding("LinearOwner.Range")
            {
                Mode = BindingMode.OneWay
            };

            scaleHost.SetBinding(NumericPointerScale.RangeProperty, bindingRange);

            // A vertical orientation puts the scale on the right edge; any other value puts it on
            // the top edge.
            var edgeConverter = new MatchedValueConverter
            {
                DefaultResult = CartesianEdge.HorizontalFar
            };

            edgeConverter.Matches.Add(new MatchPair
            {
                Value = Orientation.Vertical,
                Result = CartesianEdge.VerticalFar
            });

            var bindingCartesianPanelEdge = new Binding("LinearOwner.Orientation")
            {
                Converter = edgeConverter
            };

            scaleHost.SetBinding(RelativeCartesianHostPanel.EdgeProperty, bindingCartesianPanelEdge);

            var scaleLocationBinding = new Binding("LinearOwner.ScaleLocation");
            scaleHost.SetBinding(NumericPointerScale.ScaleLocationProperty, scaleLocationBinding);

            var scaleTargetOrientationBinding = new Binding("LinearOwner.Orientation");
            scaleHost.SetBinding(NumericPointerScale.TargetOrientationProperty, scaleTargetOrientationBinding);

            var bindingVisibilityScaleHost = new Binding("Presenter.DesiredVisibility")
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.Self)
            };
            scaleHost.SetBinding(UIElement.VisibilityProperty, bindingVisibilityScaleHost);

            NumericPointerScale.SetTargetPosition(scaleHost, position);
            return scaleHost;
        }

        /// <summary>
        /// The panel takes its font and foreground from the owner, so scale labels match the
        /// control's text.
        /// </summary>
        private static void SetCommonProperties(Control owner, RelativePanel scalePanel)
        {
            var bindingFontFamily = Create.Binding(owner, TextBlock.FontFamilyProperty);
            scalePanel.SetBinding(TextBlock.FontFamilyProperty, bindingFontFamily);

            var bindingFontSize = Create.Binding(owner, TextBlock.FontSizeProperty);
            scalePanel.SetBinding(TextBlock.FontSizeProperty, bindingFontSize);

            var bindingFontStretch = Create.Binding(owner, TextBlock.FontStretchProperty);
            scalePanel.SetBinding(TextBlock.FontStretchProperty, bindingFontStretch);

            var bindingFontStyle = Create.Binding(owner, TextBlock.FontStyleProperty);
            scalePanel.SetBinding(TextBlock.FontStyleProperty, bindingFontStyle);

            var bindingFontWeight = Create.Binding(owner, TextBlock.FontWeightProperty);
            scalePanel.SetBinding(TextBlock.FontWeightProperty, bindingFontWeight);

            var bindingForeground = Create.Binding(owner, TextBlock.ForegroundProperty);
            scalePanel.SetBinding(TextBlock.ForegroundProperty, bindingForeground);
        }

        /// <summary>
        /// The gauge scale sits on the start side of the arc, in the Near location (the inside edge), and follows the
        /// owner's alignment.
        /// </summary>
        private static RelativePanel GetGaugeRootPanel(Control owner)
        {
            var panel = new RelativeRadialHostPanel();
            // This is the diameter the radial panel falls back to by default. Gauge, meter and
            // knob all use 172.
            panel.DefaultDiameter = 172.0;

            var bindingVerticalAlignment = Create.Binding(owner, FrameworkElement.VerticalAlignmentProperty);
            panel.SetBinding(FrameworkElement.VerticalAlignmentProperty, bindingVerticalAlignment);

            var bindingHorizontalAlignment = Create.Binding(owner, FrameworkElement.HorizontalAlignmentProperty);
            panel.SetBinding(FrameworkElement.HorizontalAlignmentProperty, bindingHorizontalAlignment);

            SetCommonProperties(owner, panel);

            var item = new ScaleHost(owner);

            var bindingScale = new Binding("RadialOwner.Scale")
            {
                Mode = BindingMode.OneWay
            };

            item.SetBinding(ScaleHost.ScaleProperty, bindingScale);
            CreatePropertyListenersForScaleHost(owner, item);

            var bindingScaleArc = new Binding("RadialOwner.ScaleArc");
            // On the gauge the arc binds to the scale host. On the meter it binds to the host
            // panel.
            item.SetBinding(RelativeRadialScalePanel.ArcSweepProperty, bindingScaleArc);

            var bindingRange = new Binding("RadialOwner.Range")
            {
                Mode = BindingMode.OneWay
            };

            item.SetBinding(NumericPointerScale.RangeProperty, bindingRange);
            SetScaleVisibilityBinding(panel, owner, item);

            RelativeRadialHostPanel.SetEdge(item, RadialEdge.Inside);
            NumericPointerScale.SetScaleLocation(item, RelativeLocation.Near);
            NumericPointerScale.SetTargetOrientation(item, Orientation.Horizontal);
            NumericPointerScale.SetTargetPosition(item, RelativePosition.Near);

            panel.Children.Add(item);

            Drawable.SetRenderContext(panel, owner);
            panel.Invalidated += (object sender, EventArgs args) =>
            {
                ForceRenderFastTemplate(owner);
            };
            return panel;
        }

        /// <summary>
        /// The meter gets an 11-unit margin. It does not bind alignment, unlike the gauge and knob.
        /// </summary>
        private static RelativePanel GetMeterRootPanel(Control owner)
        {
            var panel = new RelativeRadialHostPanel();
            panel.Margin = new Thickness(11);
            panel.DefaultDiameter = 172.0;

            SetCommonProperties(owner, panel);

            var item = new ScaleHost(owner);

            var bindingScale = new Binding("RadialOwner.Scale")
            {
                Mode = BindingMode.OneWay
            };

            item.SetBinding(ScaleHost.ScaleProperty, bindingScale);
            CreatePropertyListenersForScaleHost(owner, item);

            var bindingScaleArc = new Binding("RadialOwner.ScaleArc");
            // The arc here binds to the panel, not to the scale item as in the gauge and knob.
            panel.SetBinding(RelativeRadialHostPanel.ArcSweepProperty, bindingScaleArc);

            var bindingRange = new Binding("RadialOwner.Range")
            {
                Mode = BindingMode.OneWay
            };

            item.SetBinding(NumericPointerScale.RangeProperty, bindingRange);

            //The visibility binding forces the fast template to render
            SetScaleVisibilityBinding(panel, owner, item);
            RelativeRadialHostPanel.SetEdge(item, RadialEdge.Inside);
            NumericPointerScale.SetScaleLocation(item, RelativeLocation.Near);
            NumericPointerScale.SetTargetOrientation(item, Orientation.Horizontal);
            NumericPointerScale.SetTargetPosition(item, RelativePosition.Near);

            panel.Children.Add(item);

            Drawable.SetRenderContext(panel, owner);

            panel.Invalidated+= (object sender, EventArgs args) =>
                {
                    ForceRenderFastTemplate(owner);
                };
            
            return panel;
        }

        /// <summary>
        /// The knob scale sits on the end side of the arc, in the Far location (the outside edge) and Far
        /// position, with an edge size override of 38.
        /// </summary>
        private static RelativePanel GetKnobRootPanel(Control owner)
        {
            var panel = new RelativeRadialHostPanel();
            panel.DefaultDiameter = 172.0;
            panel.EdgeSizeOverride = 38.0;

            var bindingVerticalAlignment = Create.Binding(owner, FrameworkElement.VerticalAlignmentProperty);
            panel.SetBinding(FrameworkElement.VerticalAlignmentProperty, bindingVerticalAlignment);

            var bindingHorizontalAlignment = Create.Binding(owner, FrameworkElement.HorizontalAlignmentProperty);
            panel.SetBinding(FrameworkElement.HorizontalAlignmentProperty, bindingHorizontalAlignment);

            SetCommonProperties(owner, panel);
            var item = new ScaleHost(owner);

            // In the knob the visibility binding is set before the scale bindings. The gauge and
            // meter set it after the range binding.
            SetScaleVisibilityBinding(panel, owner, item);

            var bindingScale = new Binding("RadialOwner.Scale")
            {
                Mode = BindingMode.OneWay
            };

            item.SetBinding(ScaleHost.ScaleProperty, bindingScale);
            CreatePropertyListenersForScaleHost(owner, item);

            var bindingScaleArc = new Binding("RadialOwner.ScaleArc");
            item.SetBinding(RelativeRadialScalePanel.ArcSweepProperty, bindingScaleArc);

            var bindingRange = new Binding("RadialOwner.Range")
            {
                Mode = BindingMode.OneWay
            };

            item.SetBinding(NumericPointerScale.RangeProperty, bindingRange);

            RelativeRadialHostPanel.SetEdge(item, RadialEdge.Outside);
            NumericPointerScale.SetScaleLocation(item, RelativeLocation.Far);

            NumericPointerScale.SetTargetOrientation(item, Orientation.Horizontal);
            NumericPointerScale.SetTargetPosition(item, RelativePosition.Far);

            panel.Children.Add(item);

            Drawable.SetRenderContext(panel, owner);
            panel.Invalidated += (object sender, EventArgs args) =>
            {
                ForceRenderFastTemplate(owner);
            };
            return panel;
        }

        /// <summary>
        /// Swapping ScaleKind or CustomDivisions on the owner's Scale makes the host rebuild its
        /// scale.
        /// </summary>
        private static void CreatePropertyListenersForScaleHost(Control numericPointer, ScaleHost scaleHost)
        {
            string[] bindings = { "ScaleKind", "CustomDivisions" };
            var listeners = new DependencyPropertyListener[bindings.Length];
            for (int i = 0; i < bindings.Length; i++)
            {
                string path = "Scale." + bindings[i];
                //We must keep a reference to this listener to prevent garbage collection
                listeners[i] = new DependencyPropertyListener(numericPointer, path);
                // Each listener captures the same scale host.
                listeners[i].Changed += (s, e) => scaleHost.InvalidateScale();
            }
            // Tag keeps the listeners alive as long as this host lives, and replaces any earlier
            // Tag on the host.
            scaleHost.Tag = listeners;
        }

        /// <summary>
        /// Redraws the owner only when it renders through the fast template.
        /// </summary>
        private static void ForceRenderFastTemplate(Control owner)
        {
            if (CommonRenderProperties.ShouldRenderFastTemplate(owner))
            {
                owner.InvalidateVisual();
            }
        }

        /// <summary>
        /// Returns the horizontal guidelines of the control for a horizontal orientation
        /// and its vertical guidelines otherwise.
        /// </summary>
        private sealed class OrientationToValueGuidelineCollectionConverter : System.Windows.Data.IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // The value must be a non-null Orientation, or the unboxing throws.
                Orientation orientation = (Orientation)value;
                var dpObject = parameter as DependencyObject;

                if(orientation == Orientation.Horizontal)
                {
                    return GuidelineCollection.GetHorizontalGuidelines(dpObject);
                }
                else
                {
                    return GuidelineCollection.GetVerticalGuidelines(dpObject);
                }
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }
}
