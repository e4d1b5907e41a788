/*
 * Builds display labels for data items: short, medium and long names, an alias, and an object used
 * for comparison. A timestamp gets a relative day label such as Today or a weekday, or a date,
 * plus the time in its short form, a date and time to the millisecond in its long form, and the
 * raw timestamp as its comparison object. A name fills every field with the same text.
 * GetDisplayNameForList joins both into a list label and a tooltip.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using NationalInstruments.SourceModel.Envoys;
using Resources = NationalInstruments.DataManagement.Resources;
using PrecisionDateTime = NationalInstruments.PrecisionDateTime;
using PrecisionTimeSpan = NationalInstruments.PrecisionTimeSpan;
using DataPaneEnvoyExtensions = NationalInstruments.DataManagement.SourceModel.DataPaneEnvoyExtensions;
using NationalInstruments.DataManagement.SourceModel;

namespace NationalInstruments.DataManagement.Design
{
    internal sealed class DisplayInfo
    {
        /// <summary>
        /// Leaves every field null; GetTimestampDisplayInfo fills all of them except AliasTag.
        /// </summary>
        public DisplayInfo() {}
        /// <summary>
        /// Puts the single name into every field, including the comparison object.
        /// </summary>
        public DisplayInfo(string name)
        {
            ShortName = name;
            MediumName = name;
            LongName = name;
            ComparisonObject = name;
            AliasTag = name;
        }
        public string ShortName { get; set; }
        public string MediumName { get; set; }
        public string LongName { get; set; }
        public string AliasTag { get; set; }
        public object ComparisonObject { get; set; }

        static public string GetDisplayName(Envoy dataItem)
        {
            TDMSBaseProjectItemInfo info = DataPaneEnvoyExtensions.GetDataPaneItemInfo(dataItem);
            // Returns an empty string when the envoy has no data pane item info.
            return info == null ? string.Empty : info.DisplayName;
        }

        static public string GetDisplayNameForList(DisplayInfo timestampInfo, DisplayInfo itemNameInfo, out string tooltip)
        {
            // Example: the name "Voltage" and the timestamp short name "Today 3:04:05 PM" give
            // "Voltage (Today 3:04:05 PM)". The tooltip lists the long timestamp first, then the
            // long name.
            var displayName = itemNameInfo.ShortName + " (" + timestampInfo.ShortName + ")";
            tooltip = timestampInfo.LongName + ", " + itemNameInfo.LongName;
            return displayName;
        }

        static public string GetDisplayNameForList(IDataElementInfo dataElement, out string tooltip)
        {
            DisplayInfo timestampInfo;
            DisplayInfo itemNameInfo;
            GetDisplayInfo(dataElement, out timestampInfo, out itemNameInfo);
            return GetDisplayNameForList(timestampInfo, itemNameInfo, out tooltip);
        }

        static public void GetDisplayInfo(IDataElementInfo dataElement,
            out DisplayInfo timestampInfo, out DisplayInfo itemNameInfo)
        {
            PrecisionDateTime itemTimestamp;
            // A null element, or one without timing metadata, gets the localized unknown value as
            // its timestamp label.
            if (dataElement?.QueryService<ITimingMetadata>().FirstOrDefault() != null)
            {
                itemTimestamp = dataElement.QueryService<ITimingMetadata>().FirstOrDefault().Timestamp;
                timestampInfo = GetTimestampDisplayInfo(itemTimestamp);
            }
            else
                timestampInfo = new DisplayInfo(Resources.LocalizedStrings.UnknownValueString);

            // A null element or an empty name falls back to the localized unknown display name.
            var name = dataElement?.Name.ToString(CultureInfo.CurrentCulture);
            if (string.IsNullOrEmpty(name))
                name = Resources.LocalizedStrings.UnknownValueDisplayName;
            itemNameInfo = new DisplayInfo(name);
        }

        static public void GetDisplayInfoForGroup(TDMSBaseProjectItemInfo projectItemInfo,
            out DisplayInfo timestampInfo, out DisplayInfo itemNameInfo)
        {
            // projectItemInfo must not be null, since it is dereferenced directly.
            timestampInfo = GetTimestampDisplayInfo(projectItemInfo.Timestamp);
            itemNameInfo = new DisplayInfo(projectItemInfo.DisplayName);
        }

        private static DisplayInfo GetTimestampDisplayInfo(PrecisionDateTime itemTimestamp)
        {
            string labelDate;
            var nowDate = PrecisionDateTime.Now;
            var stampDateTime = itemTimestamp.ToLocalTime();
            // Subtracting the time of day moves nowDate to the start of today, so the differences
            // below are measured from midnight.
            nowDate -= nowDate.TimeOfDay;

            // Example: a stamp at 08:00 today gives a negative difference and so Today, a stamp at
            // 20:00 yesterday gives 4 hours and so Yesterday, a stamp three days back gives its
            // weekday name, and one more than six days before midnight gives its short date.
            if (nowDate - stampDateTime <= PrecisionTimeSpan.FromDays(0)) // same day
                labelDate = Resources.LocalizedStrings.TimestampDayToday;
            else if (nowDate - stampDateTime <= PrecisionTimeSpan.FromDays(1)) // one day previous
                labelDate = Resources.LocalizedStrings.TimestampDayYesterday;
            else if (nowDate - stampDateTime <= PrecisionTimeSpan.FromDays(6)) // within last week (day of the week)
                labelDate = itemTimestamp.ToLocalTime().DayOfWeek.ToString();
            else                                                                // older than that; also set date
                labelDate = itemTimestamp.ToLocalTime().ToShortDateString();

            var timestampInfo = new DisplayInfo()
            {
                ShortName = labelDate + " " + itemTimestamp.ToLocalTime().ToLongTimeString(),
            };
            timestampInfo.MediumName = timestampInfo.ShortName;
            var longFormat = DateTimeFormatInfo.CurrentInfo.ShortDatePattern + " " + DateTimeFormatInfo.CurrentInfo.LongTimePattern;
            // Inserts milliseconds after the seconds field, so "h:mm:ss tt" becomes "h:mm:ss.fff
            // tt". The ":ss" branch is tried before ":s", so ":ss" is never split.
            longFormat = Regex.Replace(longFormat, @"(:ss|:s)", @"$1.fff");
            timestampInfo.LongName = itemTimestamp.ToLocalTime().ToString(longFormat,CultureInfo.CurrentCulture);
            // Comparisons use the raw timestamp, not the label text.
            timestampInfo.ComparisonObject = itemTimestamp;

            return timestampInfo;
        }
    }
}
