/*
 * Specializes the generic date time picker for System.DateTime values. The static constructor sets
 * DefaultStyleKey to this type so WPF looks up the theme style declared for it. The LicenseCheck
 * override makes the base constructor verify a licenser built for this type rather than for the
 * generic base.
 */
namespace NationalInstruments.Controls.Primitives
{
    using System;
    using System.Windows;
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Restricted;

    /// <summary>
    /// A <see cref="DateTime"/> DateTimePicker.
    /// </summary>
    public class DateTimePickerDateTime : DateTimePicker<DateTime>
    {
        #region Constructors

        /// <summary>
        /// Initializes static members of the <see cref="DateTimePickerDateTime"/> class.
        /// </summary>
        static DateTimePickerDateTime()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DateTimePickerDateTime), new FrameworkPropertyMetadata(typeof(DateTimePickerDateTime)));
        }
        #endregion

        #region Public and Protected Methods

        internal override IProxyLicenser LicenseCheck()
        {
            return new WpfStandardLicenser(typeof(DateTimePickerDateTime));
        }

        #endregion
    }
}
