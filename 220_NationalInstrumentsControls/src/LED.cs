/*
 * Sets up an LED by changing inherited defaults in the static constructor: IsMomentary false,
 * IsReadOnly true, content collapsed, centered text and its own default style. Each of these is
 * only a default that a style or caller can still set. The BooleanButton constructor verifies the
 * license returned by the LicenseCheck override.
 */
using System.Windows;
using System.Windows.Documents;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents a button with a visible LED and a separate label to its left or right.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId="LED", 
		Justification="LED is a well-known abbreviation.")]
	public class LED : BooleanContentButton
	{
	    /// <summary>
	    /// Static constructor
	    /// </summary>
	    [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
		static LED()
		{
		    DefaultStyleKeyProperty.OverrideMetadata(typeof(LED), new FrameworkPropertyMetadata(typeof(LED)));
			IsMomentaryProperty.OverrideMetadata(typeof(LED), new FrameworkPropertyMetadata(false));
			// With IsReadOnly true, BooleanButton ignores left-button presses and mouse entry, so
			// clicks do not change Value.
			IsReadOnlyProperty.OverrideMetadata(typeof(LED), new FrameworkPropertyMetadata(true));
			ContentVisibilityProperty.OverrideMetadata(typeof(LED), new FrameworkPropertyMetadata(Visibility.Collapsed));
			Block.TextAlignmentProperty.OverrideMetadata(typeof(LED), new FrameworkPropertyMetadata(TextAlignment.Center));
		}

        internal override IProxyLicenser LicenseCheck()
        {
            return new WpfStandardLicenser(typeof(LED));
        }
	}
}
