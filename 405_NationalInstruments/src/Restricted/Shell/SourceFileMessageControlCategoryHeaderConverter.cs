/*
 * Builds a group header from a source name and counts of its error, warning and information
 * messages. Convert counts the messages in the collection whose OriginatingSourceName matches the
 * given name. FormatMessageCategorySummary then appends a summary in parentheses. It passes the
 * growing label and an opened-parenthesis flag by ref through the part helper, in the order
 * errors, warnings, messages. The converter only works one way.
 */
using System;
using System.Globalization;
using System.Linq;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Shell
{
    public class SourceFileMessageControlCategoryHeaderConverter : System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // values[0] must be a SortedMessagesCollection and values[1] a string; any other types
            // throw at these casts.
            var messages = (SortedMessagesCollection)values[0];
            var originatingSourceName = (string)values[1];

            // Each count scans the whole collection once, so building the header makes three
            // passes.
            var errorCount = messages.Count(message => message.IsErrorMessage() && message.OriginatingSourceName == originatingSourceName);
            var warningCount = messages.Count(message => message.IsWarningMessage() && message.OriginatingSourceName == originatingSourceName);
            var informationCount = messages.Count(message => message.IsInformationMessage() && message.OriginatingSourceName == originatingSourceName);

            return FormatMessageCategorySummary(originatingSourceName, errorCount, warningCount, informationCount);
        }

        internal static string FormatMessageCategorySummary(string originatingSourceName, int errorCount, int warningCount, int informationCount)
        {
            var hasNonemptyCategory = false;

            // A null or empty source name falls back to the localized compile label; a space
            // always follows the name.
            var headerLabel = string.IsNullOrEmpty(originatingSourceName)
                ? LocalizedStrings.SourceFileMessageControl_Compile + " "
                : originatingSourceName + " ";

            FormatMessageCategorySummaryPart(errorCount,
                LocalizedStrings.SourceFileMessageControl_Error,
                LocalizedStrings.SourceFileMessageControl_Errors,
                ref headerLabel,
                ref hasNonemptyCategory);

            FormatMessageCategorySummaryPart(warningCount,
                LocalizedStrings.SourceFileMessageControl_Warning,
                LocalizedStrings.SourceFileMessageControl_Warnings,
                ref headerLabel,
                ref hasNonemptyCategory);

            FormatMessageCategorySummaryPart(informationCount,
                LocalizedStrings.SourceFileMessageControl_Message,
                LocalizedStrings.SourceFileMessageControl_Messages,
                ref headerLabel,
                ref hasNonemptyCategory);

            // The parenthesis is closed only if a part opened it. With all counts zero the result
            // is the name plus its trailing space. Example: "A" with 2 errors, 0 warnings and 1
            // message gives "A (2 <Errors> 1 <Message>)".
            if (hasNonemptyCategory)
            {
                headerLabel += ")";
            }

            return headerLabel;
        }

        /// <summary>
        /// A zero count adds nothing. The first nonzero part opens the parenthesis, and later parts
        /// are separated by a single space with no comma. A count of exactly 1 takes the singular
        /// label.
        /// </summary>
        private static void FormatMessageCategorySummaryPart(int messageCount, string singularCategoryLabel, string pluralCategoryLabel, ref string headerLabel, ref bool hasNonemptyCategory)
        {
            if (messageCount > 0)
            {
                if (!hasNonemptyCategory)
                {
                    headerLabel += "(";
                    hasNonemptyCategory = true;
                }
                else
                {
                    headerLabel += " ";
                }

                var categoryLabel = (messageCount == 1) ? singularCategoryLabel : pluralCategoryLabel;
                headerLabel += messageCount + " " + categoryLabel;
            }
        }

        /// <summary>
        /// Returning null means header edits are never converted back.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
