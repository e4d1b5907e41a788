/*
 * Adds SelectToken overloads that take raw property names and turn each into a quoted bracket
 * segment. Names containing dots, spaces or quotes are thus matched as whole names instead of
 * being read as path syntax.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.DAQmx.Datasheet.Internal
{
    /// <summary>
    /// Extends functionality of Json.NET library.
    /// </summary>
    internal static class JsonExtensions
    {
        private const string PathSeparator = ".";
        private const char EscapeChar = '\'';

        public static JToken SelectToken(this JObject jsonObject, params string[] pathValues)
            => jsonObject.SelectToken(JoinTokens(pathValues));

        public static JToken SelectToken(this JToken jsonToken, params string[] pathValues)
             => jsonToken.SelectToken(JoinTokens(pathValues));

        public static JToken SelectTokenWithEscape(this JObject jsonObject, string value)
            => jsonObject.SelectToken(EscapeJPath(value));

        public static JToken SelectTokenWithEscape(this JToken jsonToken, string value)
            => jsonToken.SelectToken(EscapeJPath(value));

        private static string JoinTokens(params string[] tokenValues)
        {
            // Use \' for escape so that filter expressions can
            // continue to use either ' or " for string values.
            // Also, JsonConvert.ToString is useful for all escapeable characters.

            var escapedTokens = new List<string>();

            foreach (var value in tokenValues)
            {
                escapedTokens.Add(EscapeJPath(value));
            }

            // Segments are joined with dots, so ["DI", "Lines"] becomes "['DI'].['Lines']".
            return String.Join(PathSeparator, escapedTokens);
        }

        private static string EscapeJPath(string value)
        {
            // Quotes with a single-quote delimiter and escapes that delimiter inside the value, so
            // "a'b" becomes 'a\'b' and the result is ['a\'b'].
            var jsonString = JsonConvert.ToString(value, EscapeChar);
            return $"[{jsonString}]";
        }
    }
}
