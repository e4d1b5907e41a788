/*
 * Builds the tick marks and tick labels of an angular scale and formats each label from evenly
 * spaced values across the scale Range. When TickSymbol is "π", values are shown as multiples or
 * fractions of π; any other symbol is added after the number. Labeled divisions use one fewer
 * division than there are visual subdivisions, and HideNonVisibleVisuals collapses leftover
 * markers and ticks from the same starting index. Changing TickSymbol or TickLabelDecimalPlaces
 * rebuilds the number format if needed and regenerates the items.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    internal class AngularScaleDivisionsGenerator : ScaleDivisionsGenerator<double>
    {
        /// <summary>
        /// Only an exact match with this string turns on the π formatting.
        /// </summary>
        private const string PISymbol = "π";
        private string _decimalPlaceFormat;

        public AngularScaleDivisionsGenerator() : base()
        {
            // Replaces the null registered as the default, so the Equals call in GenerateVisuals
            // has a string to act on.
            TickSymbol = string.Empty;
            // Matches the registered default of 2 decimal places; the change callback does not run
            // for a default value, so the format is set here.
            _decimalPlaceFormat = "0.00";
        }

        protected override void GenerateVisuals(bool divisionsChanged)
        {
            bool needsMarkersForLabeledDivisions =
                ScaleDivisions is ScaleLabeledDivisions;

            var tickVisibility = ScaleDivisions.TickVisibility;

            // Labeled divisions leave out the last subdivision; this same count is where
            // HideNonVisibleVisuals starts collapsing.
            var divisionCount = needsMarkersForLabeledDivisions ? VisualSubdivisions.Count - 1 : VisualSubdivisions.Count;
            // With a single division, no index reaches lastIndex, so only the min marker text is
            // set.
            var lastIndex = Math.Max(1, divisionCount - 1);

            Range<double> scaleRange = Scale.Range;
            double range =  scaleRange.Maximum-scaleRange.Minimum;
            double uninterpolatedMin = scaleRange.Minimum;
           
            for (int index = 0; index < divisionCount; ++index)
            {
                // Labels come from even steps across the Range, not from the subdivision values.
                // Example: a Range of 0 to 2π with 4 divisions gives 0, π/2, π and 3π/2.
                double labelValue = (double)(((index*1.0)/divisionCount)*(range)+uninterpolatedMin);
                string labelString;
                     // In π mode the value is divided by π first. With the example above and the
                     // default format, the labels are "0", "π/2.00", "π" and "1.50π".
                     if(TickSymbol.Equals(PISymbol)){
                    labelValue/=Math.PI;
                    // These are exact comparisons, so only values that divide exactly to 0 or 1
                    // get the short forms.
                    if(labelValue == 0)
                    {
                        labelString = "0";
                    }
                    else if(labelValue ==1)
                    { 
                        labelString = TickSymbol;
                    }
                    else if(labelValue < 1)
                        {
                            // Fractions below 1 are written as π over their reciprocal, so 0.5
                            // becomes "π/2.00".
                            labelValue = 1/labelValue;
                            labelString = string.Empty + TickSymbol + '/' +labelValue.ToString(_decimalPlaceFormat,System.Globalization.CultureInfo.CurrentCulture);
                        }
                    else
                    {
                            labelString = string.Empty + labelValue.ToString(_decimalPlaceFormat,System.Globalization.CultureInfo.CurrentCulture) + TickSymbol;
                    }
                }else 
                {
                    // Outside π mode, zero is written without decimals, followed by the symbol.
                    if(labelValue==0)
                        labelString = "0"+TickSymbol;
                    else
                        labelString = string.Empty + labelValue.ToString(_decimalPlaceFormat,System.Globalization.CultureInfo.CurrentCulture) + TickSymbol;
                }

                double subdivisionValue = VisualSubdivisions[index];
                // Ticks and labels are placed at the mapped subdivision value, while the label
                // text comes from the even step computed above.
                double mappedValue = Scale.Map(subdivisionValue);

                if (index == 0)
                {
                    SetMinMarkerText(labelString);
                }
                else if (index == lastIndex)
                {
                    SetMaxMarkerText(labelString);
                }

                // TickLabel
                if (needsMarkersForLabeledDivisions)
                {
                    // Tick labels are read-only text boxes and exist only for labeled divisions.
                    TextBox tickLabel = GetTickLabel(divisionsChanged, index, mappedValue);
                    tickLabel.Text = labelString;
                    tickLabel.Visibility = needsMarkersForLabeledDivisions ? Visibility.Visible : Visibility.Collapsed;
                    tickLabel.IsReadOnly = true;                    
                }

                // TickElement
                FrameworkElement tickMark = GetTickMark(divisionsChanged, index, mappedValue);
                tickMark.Visibility = tickVisibility;
                ScaleDivisions.SetTickBindings(tickMark, GeneratorHost);
            }
        }

        protected override void HideNonVisibleVisuals()
        {
            // With no subdivisions, nothing is collapsed and existing visuals keep their current
            // visibility.
            if (VisualSubdivisions == null || VisualSubdivisions.IsEmpty())
            {
                return;
            }

            bool needsMarkersForLabeledDivisions =
                ScaleDivisions is ScaleLabeledDivisions;

            // Markers and ticks past those generated for the current subdivisions are left over from an earlier,
            // larger set. They are collapsed rather than removed so they can be reused later.
            if (needsMarkersForLabeledDivisions)
            {
                // for extra markers
                for (int i = VisualSubdivisions.Count - 1; i < MarkerList.Count; i++)
                    MarkerList[i].Visibility = Visibility.Collapsed;
            }

            // for extra ticks
            for (int i = needsMarkersForLabeledDivisions ? VisualSubdivisions.Count - 1 : VisualSubdivisions.Count; i < TickList.Count; i++)
                TickList[i].Visibility = Visibility.Collapsed;
        }

        #region TickSymbolProperty
        /// <summary>
        /// Changing the symbol regenerates the items, so labels take the new form at once.
        /// </summary>
        public static readonly DependencyProperty TickSymbolProperty = DependencyProperty.Register(
            "TickSymbol",
            typeof(string),
            typeof(AngularScaleDivisionsGenerator),
            new PropertyMetadata(null, TickSymbolChangedShim));

        private void OnTickSymbolChanged()
        {
            RegenerateItems(false);
        }

        [Category("Graph")]
        public string TickSymbol
        {
            get { return (string)GetValue(TickSymbolProperty); }
            set { SetValue(TickSymbolProperty, value); }
        }

        private static void TickSymbolChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AngularScaleDivisionsGenerator generator = (AngularScaleDivisionsGenerator)d;
            generator.OnTickSymbolChanged();
        }

        /// <summary>
        /// Sets the symbol from inside the assembly; it goes through the dependency property, so
        /// its change callback runs.
        /// </summary>
        internal void SetTickSymbol(string symbol)
        {
            TickSymbol = symbol;
        }
        #endregion 

        #region TickLabelDecimalPlacesProperty
        public static readonly DependencyProperty TickLabelDecimalPlacesProperty = DependencyProperty.Register(
            "TickLabelDecimalPlaces",
            typeof(int),
            typeof(AngularScaleDivisionsGenerator),
            new PropertyMetadata(2, TickLabelDecimalPlacesChangedShim));

        /// <summary>
        /// Builds a format of "0." followed by one "0" per decimal place, so 3 gives "0.000", and
        /// then regenerates the labels with it.
        /// </summary>
        private void OnTickLabelDecimalPlacesChanged()
        {
            _decimalPlaceFormat = "0.";
            for(int i = 0 ; i < TickLabelDecimalPlaces; i++)
            _decimalPlaceFormat = _decimalPlaceFormat + "0"; 
            RegenerateItems(false);
        }

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static AngularScaleDivisionsGenerator()
        {
        }

        [Category("Graph")]
        public int TickLabelDecimalPlaces
        {
            get { return (int)GetValue(TickLabelDecimalPlacesProperty); }
            set { SetValue(TickLabelDecimalPlacesProperty, value); }
        }

        private static void TickLabelDecimalPlacesChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AngularScaleDivisionsGenerator generator = (AngularScaleDivisionsGenerator)d;
            generator.OnTickLabelDecimalPlacesChanged();
        }

        #endregion
    }
}
