/*
 * Converts between a list of strings and one delimited string. Parsing splits on commas, keeps
 * empty entries and surrounding spaces, and returns nothing for null or whitespace input.
 * Serializing joins the strings with SharedConstants.DataDelimiter.
 */
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.Base.Core
{
    public static class ListOfStringOperations
    {
        public static IEnumerable<string> ParseListOfStrings(string toParse)
        {
            if (!string.IsNullOrWhiteSpace(toParse))
            {
                var results = new List<string>();
                foreach (var result in toParse.Split(','))
                {
                    results.Add(result);
                }

                return results;
            }
            
            return Enumerable.Empty<string>();
        }

        public static string SerializeListOfStrings(IEnumerable<string> strings)
        {
            return string.Join(SharedConstants.DataDelimiter, strings);
        }
    }
}
