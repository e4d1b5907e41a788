using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// How the time value formatter editor writes the date part of a format string.
    /// </summary>
    public enum EditTimeValueFormatterDateOption
    {
        /// <summary>The system's date format (#d).</summary>
        System,

        /// <summary>Day before month (dd/MM[/yy]).</summary>
        DayMonthYear,

        /// <summary>Month before day (MM/dd[/yy]).</summary>
        MonthDayYear
    }

    /// <summary>
    /// How the time value formatter editor writes the time part of a format string.
    /// </summary>
    public enum EditTimeValueFormatterTimeOption
    {
        /// <summary>The system's time format (#T).</summary>
        System,

        /// <summary>Hours and minutes.</summary>
        HoursMinutes,

        /// <summary>Hours, minutes and seconds (with optional fractional seconds).</summary>
        HoursMinutesSeconds
    }

    /// <summary>
    /// The parameter of the time value formatter editor's visual: the mode of the formatter being edited, which the
    /// edit command's can-execute test copies from the selected formatter.
    /// </summary>
    public class EditTimeValueFormatterCommandParameter : BaseCommandParameter
    {
        /// <summary>Gets or sets the mode of the time value formatter being edited.</summary>
        public SMTimeValueFormatterMode Mode { get; set; }
    }
}
