/*
 * Specializes the generic date time picker for PrecisionDateTime values. The static constructor
 * sets DefaultStyleKey to this type so WPF applies the style declared for it. The LicenseCheck
 * override makes the base constructor verify a licenser built for this type rather than for the
 * generic base.
 */
namespace NationalInstruments.Controls.Primitives
{
    using System.Windows;
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Restricted;

    /// <summary>
    /// A <see cref="PrecisionDateTime"/> DateTimePicker.
    /// </summary>
    public class DateTimePickerPrecisionDateTime : DateTimePicker<PrecisionDateTime>
    {
        #region Constructors

        /// <summary>
        /// Initializes static members of the <see cref="DateTimePickerPrecisionDateTime"/> class.
        /// </summary>
        static DateTimePickerPrecisionDateTime()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DateTimePickerPrecisionDateTime), new FrameworkPropertyMetadata(typeof(DateTimePickerPrecisionDateTime)));
        }
        #endregion

        #region Public and Protected Methods

        internal override IProxyLicenser LicenseCheck()
        {
            return new WpfStandardLicenser(typeof(DateTimePickerPrecisionDateTime));
        }

        #endregion
    }
}
