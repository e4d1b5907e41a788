/*
 * Turns comma-separated text into a list of strings or of enum values. Each enum value is matched
 * against the EnumMember attribute text on the enum's fields, not against the member name.
 * ParseCommaSeparatedStringIntoEnumList splits the text with ParseCommaSeparatedString and
 * converts each piece with ConvertStringEnumMemberValueToEnum; an unmatched piece makes the whole
 * result null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace NationalInstruments.RepositoryService.WebApi.Controllers
{
    public static class ParsingHelper
    {
        public static IEnumerable<string> ParseCommaSeparatedString(string commaSeparatedString)
        {
            var stringList = new List<string>();

            // Null or empty input yields an empty list rather than null.
            if (!string.IsNullOrEmpty(commaSeparatedString))
            {
                var commaSeparateStrings = commaSeparatedString.Split(',');

                foreach (var stringValue in commaSeparateStrings)
                {
                    // An empty piece, as in "a,,b" or a trailing comma in "a,", makes the whole
                    // result null. Pieces are not trimmed, so " b" keeps its space.
                    if (string.IsNullOrEmpty(stringValue))
                    {
                        return null;
                    }
                    else
                    {
                        stringList.Add(stringValue);
                    }
                }
            }

            return stringList;
        }

        public static IEnumerable<T> ParseCommaSeparatedStringIntoEnumList<T>(string commaSeparatedString)
        {
            if (typeof(T).IsEnum)
            {
                var listOfEnums = new List<T>();
                try
                {
                    // When the splitter returns null, the query throws ArgumentNullException,
                    // which derives from ArgumentException. So empty pieces and unknown values
                    // both end in a null result.
                    listOfEnums = (from stringEnum in ParseCommaSeparatedString(commaSeparatedString) select ConvertStringEnumMemberValueToEnum<T>(stringEnum)).ToList();
                }
                catch (System.ArgumentException)
                {
                    return null;
                }
                return listOfEnums;
            }
            else return null;
        }

        public static T ConvertStringEnumMemberValueToEnum<T>(string stringValue)
        {
            Type type = typeof(T);
            if (!type.IsEnum)
            {
                throw new InvalidOperationException();
            }

            // Matching is exact and case-sensitive. A field without EnumMember never matches, even
            // if its name equals the text.
            foreach (FieldInfo field in type.GetFields())
            {
                if (Attribute.GetCustomAttribute(field,
                typeof(EnumMemberAttribute)) is EnumMemberAttribute attribute)
                    if (attribute.Value == stringValue)
                        return (T)field.GetValue(null);
            }

            throw new ArgumentException("Enum vlaue not found.", nameof(stringValue));
        }
    }
}
