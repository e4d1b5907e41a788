/*
 * Registers the Mode dependency property with default Auto, wraps it in a CLR property, and
 * supplies the Freezable factory used when instances are cloned.
 */
#pragma warning disable 1591
namespace NationalInstruments.Controls
{
	public partial class RangeDivisions
	{
		/// <summary>Identifies the <see cref="P:NationalInstruments.Controls.RangeDivisions.Mode" /> dependency property.</summary>
		public static readonly global::System.Windows.DependencyProperty ModeProperty;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
		static RangeDivisions ()
		{
			// Runs once in the static constructor, so ModeProperty exists before any instance
			// touches Mode; no change callback is attached to the metadata.
			ModeProperty = global::System.Windows.DependencyProperty.Register(
				"Mode",
				typeof(global::NationalInstruments.Controls.RangeDivisionsMode),
				typeof(global::NationalInstruments.Controls.RangeDivisions),
				new global::System.Windows.PropertyMetadata((global::NationalInstruments.Controls.RangeDivisionsMode.Auto)));
		}
	}
}
namespace NationalInstruments.Controls
{
	public partial class RangeDivisions
	{
		/// <summary>Gets or sets the mode that determines the divisions shown on a scale.</summary>
		public global::NationalInstruments.Controls.RangeDivisionsMode Mode
		{
			get
			{
				// The cast holds because registration typed the property as RangeDivisionsMode; an
				// instance with no value set yields Auto.
				return (global::NationalInstruments.Controls.RangeDivisionsMode)GetValue((global::System.Windows.DependencyProperty)global::NationalInstruments.Controls.RangeDivisions.ModeProperty);
			}
			set
			{
				// On a frozen instance SetValue throws, so Mode must be set before the divisions
				// are frozen.
				SetValue((global::System.Windows.DependencyProperty)global::NationalInstruments.Controls.RangeDivisions.ModeProperty, value);
			}
		}
	}
}
namespace NationalInstruments.Controls
{
	public partial class RangeDivisions
	{
		/// <summary>Creates a new instance of the <see cref="T:NationalInstruments.Controls.RangeDivisions" />.</summary>
		/// <returns>A new instance of the <see cref="T:NationalInstruments.Controls.RangeDivisions" />.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "AUTOGEN: Required for Freezable implementation invariants.")]
		protected override global::System.Windows.Freezable CreateInstanceCore()
		{
			// Cloning calls this for a blank instance and then copies values such as Mode onto it,
			// so it must return RangeDivisions rather than a base type.
			return new global::NationalInstruments.Controls.RangeDivisions();
		}
	}
}
#pragma warning restore 1591
