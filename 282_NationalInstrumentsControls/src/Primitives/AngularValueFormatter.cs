/*
 * Formats and parses angular scale values as multiples of a scale kind's angle factor, followed by
 * its tick symbol. The scale kind is taken from the formatter's own ScaleKind if set. Otherwise it
 * comes from the polar angular axis passed as the presentation context, and failing that from a
 * built-in default. GetScaleKind records that context on every format or parse call before the
 * lookup. Formatting divides by the factor and appends the symbol, and parsing strips the symbol
 * and multiplies back, so the two reverse each other for Double values.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
   public class AngularValueFormatter : GeneralValueFormatter
   {
      #region Construction

      public AngularValueFormatter() { }

      public AngularValueFormatter(String format) : this(format, null) { }

      public AngularValueFormatter(AngularScaleKind scaleKind) : this(null, scaleKind) { }

      public AngularValueFormatter(String format, AngularScaleKind scaleKind)
         : base(format)
      {
         this.SafeSetCurrentValue(ScaleKindProperty, scaleKind);
      }

      #endregion Construction

      #region Reflection

      /// <summary>Gets the scale kind that is currently in effect.</summary>
      public AngularScaleKind ActualScaleKind => ScaleKind ?? AngularAxis?.ScaleKind ?? s_defaultScaleKind;

      /// <summary>
      /// A value of exactly zero gets z-index 3, so its label draws above sibling labels that have
      /// a lower z-index.
      /// </summary>
      protected override UIElement VisualizeCore<TData>(TData value, ValuePresenterArgs args, UIElement existingVisual)
      {
         var presenter = base.VisualizeCore<TData>(value, args, existingVisual);
         if (MathUtility.IsExactly(value as Double?, 0))
         {
            Panel.SetZIndex(presenter, 3);
         }
         return presenter;
      }

      protected override String FormatCore<TData>(TData value, ValuePresenterArgs args)
      {
         var scaleKind = GetScaleKind(args);
         var tickSymbol = scaleKind.TickSymbol;
         var isNumericTickSymbol = scaleKind.IsNumericTickSymbol;

         // A value that is not a Double gives a null quotient, so it is later formatted unchanged
         // with the symbol appended. With factor 2 and value 4 the quotient is 2, which gives "2"
         // plus the symbol under the default "0.##" format.
         var factoredValue = (value as Double?) / scaleKind.AngleFactor;
         // With a numeric tick symbol, zero is written as a plain number with no symbol. A
         // quotient that rounds to 1 is written as the symbol alone rather than "1" plus the
         // symbol.
         if (isNumericTickSymbol && MathUtility.IsExactly(factoredValue, 0d))
            return base.FormatCore(0d, args);

         if (isNumericTickSymbol && IsApproximately(factoredValue, 1d))
            return tickSymbol;

         return (base.FormatCore<Object>((Object)factoredValue ?? value, args) + tickSymbol);
      }
      #endregion Reflection
      #region Casting overrides

      /// <inheritdoc/>
      public override TData Parse<TData>(String value, ValuePresenterArgs args)
      {
         if (!TryParse(value, args, out TData parsedValue))
         {
            throw ExceptionBuilderBase.Format();
         }
         return parsedValue;
      }

      public override Boolean TryParse<TData>(String value, ValuePresenterArgs args, out TData parsedValue)
      {
         var scaleKind = GetScaleKind(args);
         var symbol = scaleKind.TickSymbol;
         // The suffix test is case-sensitive and uses the presentation culture. A blank input or a
         // blank symbol counts as no symbol, and the factor then stays 1.
         var symbolPresent = !String.IsNullOrWhiteSpace(value)
                          && !String.IsNullOrWhiteSpace(symbol) 
                          && value.EndsWith(symbol, false, args.Culture);

         var valueString = symbolPresent ? value.Substring(0, value.Length - symbol.Length) : value;
         var factor  =symbolPresent ? scaleKind.AngleFactor : 1;

         Boolean success;
         Double? parsedDouble;
         // Input made of only the symbol means one unit, so it parses as 1 times the factor. This
         // succeeds only when TData can hold a Double.
         if (symbolPresent && String.IsNullOrWhiteSpace(valueString))
         {
            parsedDouble = 1d;
            parsedValue = default;
            success = typeof(TData).IsAssignableFrom(typeof(Double));
         }
         else
         {
            success = base.TryParse(valueString, args, out parsedValue);
            parsedDouble = parsedValue as Double?;
         }
         
         // Results that are not Doubles skip scaling and are returned as the base parser produced
         // them.
         if (parsedDouble != null)
         {
            var chainedValue = parsedDouble.Value * factor;
            parsedValue = ((Object)chainedValue).AssertType<TData>();
         }
         return success;
      }

      #endregion Casting overrides

      #region Private Implementation

      private PolarAngularAxis AngularAxis => _axis.Target as PolarAngularAxis;

      /// <summary>
      /// The context is kept in a weak reference, so ActualScaleKind can consult the axis without
      /// the formatter keeping the axis alive.
      /// </summary>
      private AngularScaleKind GetScaleKind(ValuePresenterArgs args)
      {
         _axis.Target = args.Context;
         return ActualScaleKind;
      }

      private static Boolean IsApproximately(Double? factoredValue, Double target)
      {
         if (!factoredValue.HasValue)
            return false;

         // Rounding to 14 decimal places absorbs floating-point error from the division, so a
         // quotient such as 1.0000000000000002 still counts as 1.
         var round = Math.Round(factoredValue.Value, 14);
         return MathUtility.IsExactly(round, target);
      }

      /// <summary>
      /// Freezable cloning calls this to create a blank instance of the same type.
      /// </summary>
      protected override Freezable CreateInstanceCore()
      {
         return new AngularValueFormatter();
      }

      #endregion Private Implementation

      #region Data Members

      private readonly WeakReference _axis = new WeakReference(null);

      [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
      static AngularValueFormatter()
      {
         s_defaultScaleKind = AngularScaleKind.CreateCustomScaleKind(0, 1, String.Empty);
         ScaleKindProperty = DependencyProperty.Register(nameof(ScaleKind), typeof(AngularScaleKind), typeof(AngularValueFormatter), new PropertyMetadata(null));
         // By default this formatter shows at most two decimal places and drops trailing zeros.
         FormatProperty.OverrideMetadata(typeof(AngularValueFormatter), new FrameworkPropertyMetadata("0.##"));
      }

      static readonly AngularScaleKind s_defaultScaleKind;

      #region ScaleKind: configures the angular scale

      public AngularScaleKind ScaleKind
      {
         get { return (AngularScaleKind)GetValue(ScaleKindProperty); }
         set { SetValue(ScaleKindProperty, value); }
      }
      
      public static readonly DependencyProperty ScaleKindProperty;

      #endregion ScaleKind

      #endregion Data Members
   }
}
