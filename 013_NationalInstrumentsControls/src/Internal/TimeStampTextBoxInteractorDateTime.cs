/*
 * Specializes the time-stamp text box interaction for DateTime. It attaches the display kind to
 * parsed values, converts values into the display kind, steps a single field chosen by its format
 * letter, and rebuilds a value by merging parts of the current value with parts of the parsed one.
 * ChangeSingleTimeField goes through IncreaseSingleTimeField, which strips the '%' marker and
 * calls IncreaseSingleTimeFieldCore. An out-of-range step is turned into the target's current
 * value, and the result is then committed to the target.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.Controls.Internal
{
    internal class TimeStampTextBoxInteractorDateTime : TimeStampTextBoxInteractor<DateTime>
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        public TimeStampTextBoxInteractorDateTime(ITimeStampTextBoxInteractorTarget<DateTime> target)
            : base(target)
        {
        }

        /// <summary>
        /// Only values without a kind are tagged; a value already marked Utc or Local keeps its
        /// kind, and SpecifyKind relabels the value without shifting its clock time.
        /// </summary>
        protected override DateTime ApplyKind(DateTime originalValue, DateTimeKind displayKind)
        {
            if(originalValue.Kind != DateTimeKind.Unspecified)
            {
                return originalValue;
            }
            return DateTime.SpecifyKind(originalValue, displayKind);
        }

        /// <summary>
        /// Unspecified and any other kind fall through unchanged; ToUniversalTime and ToLocalTime
        /// shift the clock time by the local time zone.
        /// </summary>
        public override DateTime GetDisplayValue(DateTime value, DateTimeKind displayKind)
        {
            switch (displayKind)
            {
                case DateTimeKind.Utc:
                    return value.ToUniversalTime();
                case DateTimeKind.Local:
                    return value.ToLocalTime();
            }
            return value;
        }

        protected override void ChangeSingleTimeField(string format, int fieldLength, bool increaseTime, DateTime value)
        {
            // An increase becomes a multiple of +1 and a decrease becomes -1, so each key press
            // moves the field by exactly one unit.
            var date = IncreaseSingleTimeField(format, fieldLength, increaseTime ? 1 : -1, value);
            // Only need to commit to the value
            Target.HandleInteractiveValueCommit(date);
        }

        protected override DateTime IncreaseSingleTimeField(string format, int fieldLength, int multiple, DateTime value)
        {
            // Removing the '%' shift marker puts the real format letter first, so "%d" steps days;
            // an empty format becomes a space, which matches no case and leaves the value
            // unchanged.
            format = format.Replace("%", string.Empty);
            var characterToCheck = string.IsNullOrEmpty(format) ? ' ' : format[0];

            // DateTime's Add methods throw ArgumentOutOfRangeException when the result leaves the
            // representable range, for example adding a year to 31 December 9999; the target's
            // current value is then returned instead.
            try
            {
                return IncreaseSingleTimeFieldCore(fieldLength, value, characterToCheck, multiple);
            }
            catch (ArgumentOutOfRangeException)
            {
                return Target.Value;
            }
        }

        protected override DateTime CopyUnparsedTimeFields(DateTime originalValue, DateTime parsedValue, IList<char> remainingFormatCharacters, IList<char> currentFormatCharacters)
        {
            var year = 0;
            var month = 0;
            var day = 0;
            var hour = 0;
            var min = 0;
            var sec = 0;
            var ms = 0;

            // The original is first shifted into the display kind, so the copied year, hour and
            // other parts match what the user sees, and the rebuilt value carries that same kind.
            var dateTimeValueToUse = GetDisplayValue(originalValue, Target.DisplayKind);
            foreach (var formatCharacter in remainingFormatCharacters)
            {
                switch (formatCharacter)
                {
                    case 'y':
                        year = dateTimeValueToUse.Year;
                        break;
                    case 'M':
                        month = dateTimeValueToUse.Month;
                        break;
                    case 'd':
                        day = dateTimeValueToUse.Day;
                        break;
                    case 'h':
                    case 'H':
                        hour = dateTimeValueToUse.Hour;
                        break;
                    case 'm':
                        min = dateTimeValueToUse.Minute;
                        break;
                    case 's':
                        sec = dateTimeValueToUse.Second;
                        break;
                    case 'f':
                        ms = dateTimeValueToUse.Millisecond;
                        break;
                }
            }

            // This loop runs second, so for any letter present in both lists the parsed component
            // overwrites the copied one.
            foreach(var formatCharacter in currentFormatCharacters)
            {
                switch (formatCharacter)
                {
                    case 'y':
                        year = parsedValue.Year;
                        break;
                    case 'M':
                        month = parsedValue.Month;
                        break;
                    case 'd':
                        day = parsedValue.Day;
                        break;
                    case 'h':
                    case 'H':
                        hour = parsedValue.Hour;
                        break;
                    case 'm':
                        min = parsedValue.Minute;
                        break;
                    case 's':
                        sec = parsedValue.Second;
                        break;
                    case 'f':
                        ms = parsedValue.Millisecond;
                        break;
                }
            }
            
            return new DateTime(year, month, day, hour, min, sec, ms, Target.DisplayKind);
        }

        /// <summary>
        /// Treats the fraction field as fieldLength decimal digits of a second at 10,000,000 ticks
        /// per second, so the step is one unit of its last digit: length 3 gives 10^4 = 10,000
        /// ticks (1 ms), and length 1 gives 10^6 ticks (0.1 s).
        /// </summary>
        private static long GetTickCountIncrease(int fieldLength)
        {
            var exponent = 7.0 - fieldLength;
            return (long)Math.Pow(10.0, exponent);
        }

        private static DateTime IncreaseSingleTimeFieldCore(int fieldLength, DateTime value, char characterToCheck, int multiplier)
        {
            switch (characterToCheck)
            {
                case 'y':
                    return value.AddYears(multiplier);
                case 'M':
                    return value.AddMonths(multiplier);
                case 'd':
                    return value.AddDays(multiplier);
                case 'h':
                case 'H':
                    return value.AddHours(multiplier);
                case 'm':
                    return value.AddMinutes(1 * multiplier);
                case 's':
                    return value.AddSeconds(1 * multiplier);
                case 'f':
                case 'F':
                    var ticks = GetTickCountIncrease(fieldLength);
                    return value.AddTicks(ticks * multiplier);
                // The AM/PM designator field steps by half a day, so one press flips between AM
                // and PM.
                case 't':
                    return value.AddHours(12 * multiplier);
            }

            // Return default if character not known
            return value;
        }
    }
}
