/*
 * Gives the content button its own default style and sets IsMomentary to false by default. The
 * LicenseCheck override names PowerButton for the license check that the BooleanButton constructor
 * runs.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents a button that appears labeled after a power symbol.
	/// </summary>
	public class PowerButton : BooleanContentButton
	{
	    /// <summary>
	    /// Static constructor
	    /// </summary>
	    [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
		static PowerButton()
		{
		    DefaultStyleKeyProperty.OverrideMetadata(typeof(PowerButton), new FrameworkPropertyMetadata(typeof(PowerButton)));
			// Only the default changes, so a style or caller can still set IsMomentary to true.
			IsMomentaryProperty.OverrideMetadata(typeof(PowerButton), new FrameworkPropertyMetadata(false));
		}

        internal override IProxyLicenser LicenseCheck()
        {
            return new WpfStandardLicenser(typeof(PowerButton));
        }
	}
}
