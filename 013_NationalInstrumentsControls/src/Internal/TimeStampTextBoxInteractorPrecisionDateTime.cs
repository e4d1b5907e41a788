/*
 * Supplies the PrecisionDateTime behaviour of the time stamp text box interactor: applying and
 * converting a DateTimeKind, stepping one date or time field, and rebuilding a value from a partly
 * parsed entry. Stepping runs from ChangeSingleTimeField, which turns the direction into a
 * multiple of +1 or -1, through IncreaseSingleTimeField, which picks the field from the first
 * format character, to IncreaseSingleTimeFieldCore, and the result is committed through
 * Target.HandleInteractiveValueCommit. CopyUnparsedTimeFields reads Target.DisplayKind and
 * combines fields of the original value, shown in that kind, with fields of the parsed value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace NationalInstruments.Controls.Internal
{
    internal class TimeStampTextBoxInteractorPrecisionDateTime : TimeStampTextBoxInteractor<PrecisionDateTime>
    {
        /// <include file="..\..\Documentation\DocExamples.xml" path="DocExamples/ConstructorWithArg[@name='TimeStampTextBoxInteractor']/*" />
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        public TimeStampTextBoxInteractorPrecisionDateTime(ITimeStampTextBoxInteractorTarget<PrecisionDateTime> target)
            : base(target)
        {
        }

        /// <copydoc TimeStampTextBoxInteractor{TValue}.ApplyKind(TValue, DateTimeKind) />
        protected override PrecisionDateTime ApplyKind(PrecisionDateTime originalValue, DateTimeKind displayKind)
        {
            // Only an Unspecified kind is replaced by the display kind; a value already marked Utc
            // or Local keeps its kind.
            return originalValue.Kind == DateTimeKind.Unspecified ? PrecisionDateTime.SpecifyKind(originalValue, displayKind) : originalValue;
        }

        /// <include file="..\..\Documentation\DocExamples.xml" path="DocExamples/TimeStampTextBoxInteractor/GetDisplayValue/*" />
        public override PrecisionDateTime GetDisplayValue(PrecisionDateTime value, DateTimeKind displayKind)
        {
            // Unspecified, and any kind outside the three named ones, returns the value unchanged.
            switch (displayKind)
            {
                case DateTimeKind.Unspecified:
                    return value;
                case DateTimeKind.Utc:
                    return value.ToUniversalTime();
                case DateTimeKind.Local:
                    return value.ToLocalTime();
                default:
                    return value;
            }
        }

        /// <copydoc TimeStampTextBoxInteractor{TValue}.ChangeSingleTimeField(string, int, bool, TValue) />
        protected override void ChangeSingleTimeField(string format, int fieldLength, bool increaseTime, PrecisionDateTime value)
        {
            // The direction becomes a multiple of +1 or -1, which meets the nonzero requirement of
            // IncreaseSingleTimeField; the stepped value is committed at once.
            PrecisionDateTime newValue = IncreaseSingleTimeField(format, fieldLength, increaseTime ? 1 : -1, value);
            Target.HandleInteractiveValueCommit(newValue);
        }

        /// <copydoc TimeStampTextBoxInteractor{TValue}.IncreaseSingleTimeField(string, int, int, TValue) />
        protected override PrecisionDateTime IncreaseSingleTimeField(string format, int fieldLength, int multiple, PrecisionDateTime value)
        {
            Contract.Requires(multiple != 0);

            // Removing '%' lets a one-letter custom format such as "%d" select the day field; a
            // format left empty selects ' ', which the core method treats as unknown and returns
            // the value unchanged.
            format = format.Replace("%", string.Empty);
            char characterToCheck = string.IsNullOrEmpty(format) ? ' ' : format[0];
            try
            {
                return IncreaseSingleTimeFieldCore(fieldLength, value, characterToCheck, multiple);
            }
            catch (ArgumentOutOfRangeException)
            {
                // A step that leaves the representable range yields the target's current Value,
                // not the value passed in.
                return Target.Value;
            }
        }

        /// <copydoc TimeStampTextBoxInteractor{TValue}.CopyUnparsedTimeFields(TValue, TValue, IList{char}, IList{char})" />
        protected override PrecisionDateTime CopyUnparsedTimeFields(PrecisionDateTime originalValue, PrecisionDateTime parsedValue, IList<char> remainingFormatCharacters, IList<char> currentFormatCharacters)
        {
            // A field whose character is in neither list stays 0, so year, month and day must each
            // come from one of the lists for the DateTime constructor to accept them.
            int year = 0;
            int month = 0;
            int day = 0;
            int hour = 0;
            int minute = 0;
            int second = 0;
            int fractionalSecond = 0;

            // Kept fields are read from the original value converted to the display kind, the same
            // kind the rebuilt value is given at the end.
            PrecisionDateTime orignalValueInDisplayKind = GetDisplayValue(originalValue, Target.DisplayKind);
            foreach (char currentChar in remainingFormatCharacters)
            {
                switch (currentChar)
                {
                    case 'y':
                        year = orignalValueInDisplayKind.Year;
                        break;
                    case 'M':
                        month = orignalValueInDisplayKind.Month;
                        break;
                    case 'd':
                        day = orignalValueInDisplayKind.Day;
                        break;
                    case 'H':
                    case 'h':
                        hour = orignalValueInDisplayKind.Hour;
                        break;
                    case 'm':
                        minute = orignalValueInDisplayKind.Minute;
                        break;
                    case 's':
                        second = orignalValueInDisplayKind.Second;
                        break;
                    case 'f':
                        // Only whole milliseconds of the fraction are carried over; finer digits
                        // are dropped.
                        fractionalSecond = orignalValueInDisplayKind.Millisecond;
                        break;
                }
            }

            // This loop runs second, so for a character in both lists the parsed field overrides
            // the original one.
            foreach (char currentChar in currentFormatCharacters)
            {
                switch (currentChar)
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
                    case 'H':
                    case 'h':
                        hour = parsedValue.Hour;
                        break;
                    case 'm':
                        minute = parsedValue.Minute;
                        break;
                    case 's':
                        second = parsedValue.Second;
                        break;
                    case 'f':
                        fractionalSecond = parsedValue.Millisecond;
                        break;
                }
            }

            // Both hour characters map to the 24-hour Hour property, and the result is built
            // through DateTime, so precision here ends at milliseconds.
            return new PrecisionDateTime(new DateTime(year, month, day, hour, minute, second, fractionalSecond, Target.DisplayKind));
        }

        private static double GetFractionalSecondIncrease(int fieldLength)
        {
            // Example: fieldLength 3 gives 0.001 s and fieldLength 0 gives 1 s; a step finer than
            // SecondsPerFractionalTicks is raised to that size.
            double incrementValue = Math.Pow(10, -fieldLength);
            if (incrementValue < PrecisionDateTime.SecondsPerFractionalTicks)
            {
                incrementValue = PrecisionDateTime.SecondsPerFractionalTicks;
            }

            return incrementValue;
        }

        private static PrecisionDateTime IncreaseSingleTimeFieldCore(int fieldLength, PrecisionDateTime value, char characterToCheck, int multiplier)
        {
            PrecisionDateTime newValue;
            switch (characterToCheck)
            {
                case 'y':
                    newValue = value.AddYears(multiplier);
                    break;
                case 'M':
                    newValue = value.AddMonths(multiplier);
                    break;
                case 'd':
                    newValue = value.AddDays(multiplier);
                    break;
                case 'H':
                case 'h':
                    newValue = value.AddHours(multiplier);
                    break;
                case 'm':
                    newValue = value.AddMinutes(1 * multiplier);
                    break;
                case 's':
                    newValue = value.AddSeconds(1 * multiplier);
                    break;
                // Upper and lower case fractional fields step alike; for "ff" with multiplier -1
                // the value moves back 0.01 s.
                case 'F':
                case 'f':
                    double incrementValue = GetFractionalSecondIncrease(fieldLength);
                    newValue = value + new PrecisionTimeSpan(incrementValue * multiplier);
                    break;
                case 't':
                    // Each step of the AM/PM designator moves the value by 12 hours, and a
                    // multiplier of -1 moves it back 12 hours.
                    newValue = value.AddHours(12 * multiplier);
                    break;
                // An unrecognized format character leaves the value as it is.
                default:
                    newValue = value;
                    break;
            }

            return newValue;
        }
    }
}
