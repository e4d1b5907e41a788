using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Contains methods and properties that manage the value guidelines
    /// of linear numeric pointer controls.
    /// </summary>
    public static partial class LinearNumericGuidelineManager
    {
        /// <summary>
        /// Identifies the ValueGuidelineCollection dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueGuidelineCollectionProperty =
            DependencyProperty.RegisterAttached("ValueGuidelineCollection", typeof(GuidelineCollection),
            typeof(LinearNumericGuidelineManager), new PropertyMetadata(null, OnValueGuidelineCollectionChanged));

        /// <summary>
        /// Retrieves the <see cref="GuidelineCollection"/> from a specified <see cref="ScaleHost"/>.
        /// </summary>
        /// <param name="host">The host from which to retrieve the value.</param>
        /// <returns>Returns the <see cref="GuidelineCollection"/> of the specified host.</returns>
        public static GuidelineCollection GetValueGuidelineCollection(ScaleHost host)
        {
            return (GuidelineCollection)host.GetValue(ValueGuidelineCollectionProperty);
        }

        /// <summary>
        /// Sets the value for the <see cref="GuidelineCollection"/> of a given <see cref="ScaleHost"/>.
        /// </summary>
        /// <param name="host">The host on which to set the value.</param>
        /// <param name="value">The value to set.</param>
        public static void SetValueGuidelineCollection(ScaleHost host, GuidelineCollection value)
        {
            host.SetValue(ValueGuidelineCollectionProperty, value);
        }

        // Written new (the other piece of this partial class is in no part): a scale host given a collection has its
        // overhang guidelines bound for the linear pointer whose scale it hosts (its inherited render context).
        private static void OnValueGuidelineCollectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var panel = (ScaleHost)d;
            ClearScaleGuidelineBindings(panel);
            if (e.NewValue != null && Drawable.GetRenderContext(panel) is ILinearNumericPointerControl control)
            {
                SetScaleGuidelineMargins(control, panel);
            }
        }

        // Sets up the bindings to make sure that the overhangs are at the
        // appropriate distance from the scale or are hidden when the scale 
        // is hidden.
        private static void SetScaleGuidelineMargins(ILinearNumericPointerControl control, ScaleHost panel)
        {
            // Callers must have set a collection first; a null collection would throw here, unlike
            // in ClearScaleGuidelineBindings.
            var guidelines = GetValueGuidelineCollection(panel);

            // Guidelines are found by Id; a guideline without the expected Id simply gets no
            // binding.
            var nearOverhang = guidelines.FirstOrDefault(t => t.Id == "NearOverhang");
            var nearOverhangBinding = Create.Binding(panel, RelativeHostPanel.NearOverhangProperty, null, null, BindingMode.Default);
            var farOverhang = guidelines.FirstOrDefault(t => t.Id == "FarOverhang");
            var farOverhangBinding = Create.Binding(panel, RelativeHostPanel.FarOverhangProperty, null, null, BindingMode.Default);

            // If the scale is collapsed we need to change the 
            // length of the overhang. The converter decides the appropriate 
            // length.
            var scaleVisibilityBinding = Create.Binding((Control)control, "Scale.Visibility", null, null, BindingMode.Default);
  
            var nearConverter = new MultiBinding();
            nearConverter.Bindings.Add(nearOverhangBinding);
            nearConverter.Bindings.Add(scaleVisibilityBinding);
            nearConverter.Converter = new OverhangConverter();
            
            var farConverter = new MultiBinding();
            farConverter.Bindings.Add(farOverhangBinding);
            farConverter.Bindings.Add(scaleVisibilityBinding);
            farConverter.Converter = new OverhangConverter();
            
            // The axis decides which overhang is negated. For example, horizontally a far overhang
            // of 8 becomes a start margin of -8, and the near one stays +8.
            if (control.Orientation == Orientation.Horizontal)
            {
                // The converter is set after the binding was added to the MultiBinding; this works
                // because the same Binding object is shared.
                farOverhangBinding.Converter = new DoubleToScaledDouble(-1);
                if (nearOverhang != null)
                {
                    nearOverhang.SetBinding(Guideline.StartMarginProperty, nearConverter);
                }
                if (farOverhang != null)
                {
                    farOverhang.SetBinding(Guideline.StartMarginProperty, farConverter);
                }
            }
            else
            {
                nearOverhangBinding.Converter = new DoubleToScaledDouble(-1);
                if (nearOverhang != null)
                {
                    nearOverhang.SetBinding(Guideline.StartMarginProperty, nearConverter);
                }
                if (farOverhang != null)
                {
                    farOverhang.SetBinding(Guideline.StartMarginProperty, farConverter);
                }
            }
        }

        // Unboxes the values passed in to the converter and determines both
        // the scale visibility and the original length and returns the right
        // value.
        private sealed class OverhangConverter : System.Windows.Data.IMultiValueConverter
        {
            /// <summary>
            /// Expects exactly two values, a double and a Visibility. An unset or other type would
            /// throw on these casts.
            /// </summary>
            public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
            {
                var value = (double)values[0];
                // Only Collapsed gives zero; Hidden keeps the overhang, because a hidden scale
                // still takes up layout space.
                var isScaleVisible = (Visibility)values[1] != Visibility.Collapsed;
                return isScaleVisible ? value : 0d;
            }
    
            public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
            {
                // Margins only flow from the panel to the guideline, never back.
                throw new NotSupportedException();
            }
        }        
        
        /// <summary>
        /// Clears the Value guideline's Percentage binding as well as both overhang margins, and
        /// does nothing when no collection is set.
        /// </summary>
        private static void ClearScaleGuidelineBindings(ScaleHost panel)
        {
            var guidelines = GetValueGuidelineCollection(panel);
            if (guidelines == null)
            {
                return;
            }
            var nearOverhang = guidelines.FirstOrDefault(t => t.Id == "NearOverhang");
            if (nearOverhang != null)
            {
                nearOverhang.ClearBinding(Guideline.StartMarginProperty);
            }
            var farOverhang = guidelines.FirstOrDefault(t => t.Id == "FarOverhang");
            if (farOverhang != null)
            {
                farOverhang.ClearBinding(Guideline.StartMarginProperty);
            }
            var value = guidelines.FirstOrDefault(t => t.Id == "Value");
            if (value != null)
            {
                value.ClearBinding(Guideline.PercentageProperty);
            }
        }
    }
}
