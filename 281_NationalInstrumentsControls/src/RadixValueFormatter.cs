/*
 * Formats values as radix numerals and parses them back, as a WPF Freezable formatter set up
 * through dependency properties for base, letter case, signedness and a subscript base suffix.
 * Each FormatCore, Parse and TryParse call builds an Alphabet from Uppercase and the request's
 * culture. It then hands the value, the base as a byte, the Compositor and Signed to a per-type
 * IRadixFormatter from GetRadixFormatter. RadixBase, Uppercase and Signed changes go through
 * OnDescriptionPropertyChanged. ShowRadix instead swaps the delegate that renders formatted text
 * and invalidates the description itself.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Numerics;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Formats values with radix.
	/// </summary>
	/// <include file='Doc\RadixValueFormatter.cs.include' path='Members/Class[@name="RadixValueFormatter"]/*'/>
	public partial class RadixValueFormatter : ValueFormatter
	{
		/// <summary>
		/// Placeholder digit: Alphabet returns it for negative digit indexes and rejects alphabets
		/// that contain it, and radix formatting emits it when a sample holds states other than
		/// high and low.
		/// </summary>
		private const string Invalid = "?";

		/// <summary>
		/// Built on the first GetRadixFormatter call and then shared by all instances.
		/// </summary>
		private static IGenericMaker<Func<object>> _radixFormatterMaker;

		/// <summary>
		/// Null while ShowRadix is false; otherwise renders the value followed by the subscript
		/// base.
		/// </summary>
		private Action<TextBlock, string> _setFormattedValue;

		#region Properties

		#region RadixBase

		/// <include file='Doc\RadixValueFormatter.cs.include' path='Members/Property[@name="RadixBase"]/Getter/*'/>
		/// <include file='Doc\RadixValueFormatter.cs.include' path='Members/Property[@name="RadixBase"]/Setter/*'/>
		public RadixBase RadixBase
		{
			get
			{
				return (RadixBase)GetValue(RadixBaseProperty);
			}
			set
			{
				SetValue(RadixBaseProperty, value);
			}
		}

		/// <include file='Doc\RadixValueFormatter.cs.include' path='Members/Field[@name="RadixBase"]/*'/>
		public static readonly DependencyProperty RadixBaseProperty =
			DependencyProperty.Register("RadixBase", typeof(RadixBase), typeof(RadixValueFormatter),
			new PropertyMetadata(RadixBase.Decimal, OnDescriptionPropertyChanged),
			value => RadixBaseValidate(value));

		private static bool RadixBaseValidate(object baseValue)
		{
			// The enum's numeric value is the base itself, as the byte casts in FormatCore and
			// Parse show, so 0 and 1 are rejected as bases with fewer than two digits.
			var radixBase = (byte)baseValue.AssertType<RadixBase>();
			return radixBase >= 2;
		}
		#endregion

		#region Uppercase
		/// <include file='Doc\RadixValueFormatter.cs.include' path='Members/Property[@name="Uppercase"]/Getter/*'/>
		/// <include file='Doc\RadixValueFormatter.cs.include' path='Members/Property[@name="Uppercase"]/Setter/*'/>
		public bool Uppercase
		{
			get
			{
				return (bool)GetValue(UppercaseProperty);
			}
			set
			{
				SetValue(UppercaseProperty, value);
			}
		}

		/// <include file='Doc\RadixValueFormatter.cs.include' path='Members/Field[@name="Uppercase"]/*'/>
		public static readonly DependencyProperty UppercaseProperty =
			DependencyProperty.Register("Uppercase", typeof(bool), typeof(RadixValueFormatter),
			new PropertyMetadata(true, OnDescriptionPropertyChanged));

		#endregion

		#region ShowRadix

		/// <include file='Doc\RadixValueFormatter.cs.include' path='Members/Property[@name="ShowRadix"]/Getter/*'/>
		/// <include file='Doc\RadixValueFormatter.cs.include' path='Members/Property[@name="ShowRadix"]/Setter/*'/>
		public bool ShowRadix
		{
			get
			{
				return (bool)GetValue(ShowRadixProperty);
			}
			set
			{
				SetValue(ShowRadixProperty, value);
			}
		}

		/// <include file='Doc\RadixValueFormatter.cs.include' path='Members/Field[@name="ShowRadix"]/*'/>
		public static readonly DependencyProperty ShowRadixProperty =
			DependencyProperty.Register("ShowRadix", typeof(bool), typeof(RadixValueFormatter),
			new PropertyMetadata(false, ShowRadixChangedShim));

		private static void ShowRadixChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var formatter = (RadixValueFormatter)d;
			formatter.OnShowRadixChanged();
		}

		private void OnShowRadixChanged()
		{
			if (ShowRadix)
			{
				_setFormattedValue = (textBlock, formattedValue) =>
				{
					// RadixBase is read when the delegate runs, not when ShowRadix changes, so a
					// later change of base still shows the current base.
					var radixBase = (byte)RadixBase;
					var radixText = radixBase.ToString(CultureInfo.InvariantCulture);
					var inlines = textBlock.Inlines;
					// Clearing first keeps repeated formatting of the same TextBlock from piling
					// up old runs.
					inlines.Clear();
					inlines.Add(formattedValue);
					// Example: a 12-point TextBlock gets a 9-point subscript, since 12 * 3 / 4 =
					// 9.
					inlines.Add(new Run(radixText)
					{
						BaselineAlignment = BaselineAlignment.Subscript,
						FontSize = textBlock.FontSize * 3 / 4
					});
				};
			}
			else
			{
				_setFormattedValue = null;
			}
			// ShowRadix has its own change callback, so it invalidates the description here
			// instead of through OnDescriptionPropertyChanged.
			InvalidateDescription();
		}

		internal override Action<TextBlock, string> SetFormattedValue
		{
			get
			{
				return _setFormattedValue;
			}
		}

		#endregion

		#region Signed

		/// <include file='Doc\RadixValueFormatter.cs.include' path='Members/Property[@name="Signed"]/Getter/*'/>
		/// <include file='Doc\RadixValueFormatter.cs.include' path='Members/Property[@name="Signed"]/Setter/*'/>
		public bool? Signed
		{
			get
			{
				return (bool?)GetValue(SignedProperty);
			}
			set
			{
				SetValue(SignedProperty, value);
			}
		}

		/// <include file='Doc\RadixValueFormatter.cs.include' path='Members/Field[@name="Signed"]/*'/>
		public static readonly DependencyProperty SignedProperty =
			DependencyProperty.Register("Signed", typeof(bool?), typeof(RadixValueFormatter),
			new PropertyMetadata(null, OnDescriptionPropertyChanged));

		#endregion

		/// <summary>
		/// Passed on every format and parse; when null, the Dragon4 floating-point paths decline
		/// and the other formatting paths are tried.
		/// </summary>
		private ContinuousNumberCompositor _privateBackingFieldForProperty_Compositor;
		/// <include file='Doc\RadixValueFormatter.cs.include' path='Members/Property[@name="Compositor"]/Getter/*'/>
		protected internal ContinuousNumberCompositor Compositor { get { return _privateBackingFieldForProperty_Compositor; } set { if (!System.Collections.Generic.EqualityComparer<ContinuousNumberCompositor>.Default.Equals(_privateBackingFieldForProperty_Compositor, value)) { var oldValue = _privateBackingFieldForProperty_Compositor; _privateBackingFieldForProperty_Compositor = value; } } }
		#endregion

		/// <include file='Doc\RadixValueFormatter.cs.include' path='Members/Group[@name="CreateInstanceCore"]/Ctor[@name="Overload:A"]/*'/>
		public RadixValueFormatter()
		{
			// A plain field rather than a dependency property, so every new instance, including
			// one from CreateInstanceCore, starts with the default compositor.
			Compositor = ContinuousNumberCompositor.Default;
		}

		/// <include file='Doc\RadixValueFormatter.cs.include' path='Members/Group[@name="CreateInstanceCore"]/Ctor[@name="Overload:B"]/*'/>
		public RadixValueFormatter(RadixBase radixBase)
			: this()
		{
			this.SafeSetCurrentValue(RadixBaseProperty, radixBase);
		}

		/// <inheritdoc/>
		protected override Freezable CreateInstanceCore()
		{
			return new RadixValueFormatter();
		}

		/// <include file='Doc\RadixValueFormatter.cs.include' path='Members/Group[@name="FormatCore"]/Method[@name="Overload:A"]/*'/>
		protected override string FormatCore<TData>(TData value, ValuePresenterArgs args)
		{
			var radixBase = (byte)RadixBase;
			var alphabet = new Alphabet(this, args.Culture);
			// Format yields null when every stage declines the value; the value is then written
			// with Convert.ToString in the request's culture.
			return GetRadixFormatter<TData>().Format(value, radixBase, alphabet, Compositor, Signed) ??
				Convert.ToString(value, args.Culture);
		}

		/// <include file='Doc\RadixValueFormatter.cs.include' path='Members/Group[@name="ParseCore"]/Method[@name="Overload:A"]/*'/>
		/// <exception cref="FormatException">
		/// <paramref name="value"/> cannot be parsed as a value of type <typeparamref name="TData"/>
		/// for the current <see cref="RadixValueFormatter"/> instance.
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="args"/> is <see langword="null"/>.
		/// </exception>
		public override TData Parse<TData>(string value, ValuePresenterArgs args)
		{
			// args must be checked before args.Culture is read for the alphabet.
			DalneLix.NotNull(DalneLix.GuardParam(args, "args"));

			var radixBase = (byte)RadixBase;
			var alphabet = new Alphabet(this, args.Culture);
			bool overflow;
			var result = GetRadixFormatter<TData>().AttemptParse(value, radixBase, alphabet, Compositor, out overflow);
			// Overflow is checked before the null result, so a string out of the type's range
			// throws an overflow exception rather than a parse failure.
			if (overflow)
			{
				throw ExceptionBuilder.Overflow();
			}
			// Reached only without overflow; a null result here means no parsing stage accepted
			// the string.
			DalneLix.ParseSuccessful(DalneLix.GuardParam(result, "value"), value, typeof(TData));
			return result.Item1;
		}

		/// <include file='Doc\RadixValueFormatter.cs.include' path='Members/Group[@name="ParseCore"]/Method[@name="Overload:B"]/*'/>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="args"/> is <see langword="null"/>.
		/// </exception>
		public override bool TryParse<TData>(string value, ValuePresenterArgs args, out TData parsedValue)
		{
			DalneLix.NotNull(DalneLix.GuardParam(args, "args"));

			var radixBase = (byte)RadixBase;
			var alphabet = new Alphabet(this, args.Culture);
			bool overflow;
			var result = GetRadixFormatter<TData>().AttemptParse(value, radixBase, alphabet, Compositor, out overflow);
			// Overflow is not thrown here: an overflowing string leaves the result null, so
			// TryParse returns false.
			parsedValue = result.GetValueOrDefault(r => r.Item1);
			return result != null;
		}

		/// <include file='Doc\RadixValueFormatter.cs.include' path='Members/Group[@name="ToString"]/Method[@name="Overload:A"]/*'/>
		public override string ToString()
		{
			var sb = new StringBuilder();
			var radixBase = RadixBase;
			// A base with no named enum member prints as a bare number, so it gets a "Radix: "
			// label.
			if (!radixBase.IsDefined())
			{
				sb.Append("Radix:").Append(' ');
			}
			sb.Append(radixBase);

			sb.Append(',').Append(' ');
			sb.Append(Uppercase ? "Uppercase" : "Lowercase");

			// Shown only when set; null means signedness comes from the data type's descriptor.
			var signed = Signed;
			if (signed.HasValue)
			{
				sb.Append(',').Append(' ');
				sb.Append(signed.Value ? "Signed" : "Unsigned");
			}

			if (ShowRadix)
			{
				sb.Append(',').Append(' ');
				sb.Append("ShowRadix");
			}

			return sb.ToString();
		}

		/// <summary>
		/// Answers the alphabet for formatting numbers into
		/// radix numeral strings.
		/// </summary>
		/// <param name="uppercase">
		/// If <see langword="true"/>, the number format string will contain capital letters.
		/// </param>
		/// <param name="culture">The target culture.</param>
		/// <returns>
		/// An ordered string of characters beginning with the numerical digits
		/// and continuing with the alphabet character strings.
		/// </returns>
		/// <include file='Doc\RadixValueFormatter.cs.include' path='Members/Group[@name="GetAlphabet"]/Method[@name="Overload:A"]/*'/>
		protected virtual string GetAlphabet(bool uppercase, CultureInfo culture)
		{
			// Ten digits and one letter suffice: Alphabet continues past the last letter by
			// character code, so 'A' is followed by B, C and so on for bases above 11. Overrides
			// must return a non-empty string with no '?' and no letters that repeat ignoring case,
			// or the Alphabet constructor rejects it.
			return uppercase
				? LocalizationHelpers.NotLocalized("0123456789A")
				: LocalizationHelpers.NotLocalized("0123456789a");
		}

		/// <include file='Doc\RadixValueFormatter.cs.include' path='Members/Group[@name="GetDescriptionCore"]/Method[@name="Overload:A"]/*'/>
		protected override MultiValueKey GetDescriptionCore()
		{
			return new MultiValueKey(this);
		}

		/// <summary>
		/// DigitalState gets the fixed-binary DigitalStateRadixFormatter; any other type gets a
		/// RadixFormatter&lt;TData&gt; made from the open generic type.
		/// </summary>
		private static IRadixFormatter<TData> GetRadixFormatter<TData>()
		{
			var maker = _radixFormatterMaker;
			if (maker == null)
			{
				maker = GenericMemberUtility.CreateTypeMaker<object>(typeof(RadixFormatter<>));

				// Added before the maker is stored in the static field, so a maker read from the
				// field already holds the DigitalState entry.
				maker.Cache(() => new DigitalStateRadixFormatter(),
					Tuple.Create<Type, Type>(typeof(DigitalState),
						DataTypeDescriptors.GetDescriptorType(typeof(DigitalState))));
				_radixFormatterMaker = maker;
			}

			// Make returns a factory for TData, invoked on each call; AssertType checks that the
			// product implements IRadixFormatter<TData>.
			return maker.Make(typeof(TData))().AssertType<IRadixFormatter<TData>>();
		}

		/// <summary>
		/// Both methods return null so the caller can fall back: Format to Convert.ToString,
		/// AttemptParse to a failed parse. Wrapping the parsed value in a Tuple separates failure
		/// from a successful parse of a default value.
		/// </summary>
		private interface IRadixFormatter<TData>
		{
			string Format(TData value, int radixBase, Alphabet alphabet, ContinuousNumberCompositor compositor, bool? isSigned);

			Tuple<TData> AttemptParse(string input, int radixBase, Alphabet alphabet, ContinuousNumberCompositor compositor, out bool overflow);
		}
	}
}
