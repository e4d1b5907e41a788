using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// An interface that defines a TimeStampTextBox
    /// </summary>
    internal interface IDateTimePickerInteractorTarget<TValue>
    {
        /// <summary>
        /// Gets the TimeStampTextBox
        /// </summary>
        ITimeStampTextBox<TValue> TimeStampParent { get; }

        /// <summary>
        /// Gets or sets the currently selected date/time
        /// </summary>
        TValue CurrentSelectedDate { get; set; }

        /// <summary>
        /// Gets or sets the current date/time
        /// </summary>
        TValue CurrentDateTime { get; set; }

        /// <summary>
        /// Gets or sets the current display date/time
        /// </summary>
        TValue CurrentDisplayDate { get; set; }

        /// <summary>
        /// Gets the dateTimePicker calendar
        /// </summary>
        Calendar DatePickerCalendar { get; }

        /// <summary>
        /// Gets the text Textbox for the DateTimePicker
        /// </summary>
        TextBox DateTimeTextBox { get; }

        /// <summary>
        /// Changes focus to the target
        /// </summary>
        /// <returns>if the TimeStampParent.Focus() succeeded</returns>
        bool Focus();
    }
}
