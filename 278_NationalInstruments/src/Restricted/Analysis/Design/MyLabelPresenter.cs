/*
 * Formats test panel labels so that PrecisionDateTime values are shown as a number of seconds by
 * the base double formatting, while every other value type goes to the base formatter unchanged.
 * Visuals are centred text blocks with horizontal margins.
 */
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Custom LabelPresenter for TestPanel
    /// </summary>
    public class MyLabelPresenter : GeneralValueFormatter
    {
        public MyLabelPresenter() : base() { }

        public MyLabelPresenter(string format, string shortFormat)
            : base(format, shortFormat)
        { }

        protected override string FormatCore<TData>(TData value, ValuePresenterArgs args)
        {
            double valueToDisplay =0;
            // Only values whose generic type is exactly PrecisionDateTime take the seconds path.
            // Values of any other type skip it and reach the base formatting at the end.
            if (typeof(TData) == typeof(PrecisionDateTime))
            {
                PrecisionDateTime? dateTime = value as PrecisionDateTime?;
                if (dateTime.HasValue)
                {
                    

                    // With a PrecisionDateTime stored under "Zero Value", the label is the signed
                    // offset in seconds. For example, a value 2.5 s after that zero shows as 2.5.
                    // Without it, the label is the seconds elapsed since the start of that day.
                    if (args.Data.ContainsKey("Zero Value")
                            && args.Data["Zero Value"] is PrecisionDateTime)
                    {
                        // Display the relative time difference between the value and ZeroValue
                        valueToDisplay = (dateTime.Value - (PrecisionDateTime)args.Data["Zero Value"]).TotalSeconds;
                    }
                    else
                    {
                        valueToDisplay = dateTime.Value.TimeOfDay.TotalSeconds;
                    }

                    
                    // The value is formatted as a double, so the format strings apply to seconds
                    // rather than to a date.
                    return base.FormatCore<double>((double)valueToDisplay, args);
                   
                }
            }
            return base.FormatCore<TData>(value, args);
        }

        protected override UIElement VisualizeCore<TData>(TData value, ValuePresenterArgs args, UIElement existingVisual)
        {
            // A new TextBlock is built only when no visual is passed in. Otherwise the given one
            // is reused, and both kinds get the 10-unit left and right margins.
            if (existingVisual == null)
            {
                TextBlock textBlock = new TextBlock()
                {
                    TextAlignment = TextAlignment.Center
                };
                existingVisual = textBlock;
            }
            (existingVisual as TextBlock).Margin = new Thickness(10, 0, 10, 0);
            return base.VisualizeCore<TData>(value, args, existingVisual);
        }
    }
}
