/*
 * Converts loose textual flags such as yes/no, on/off or t/f into bool values, and returns false
 * for anything unrecognised.
 */
using System;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.Repository.Model.v2.Feed;

namespace NationalInstruments.Skyline.Salt.Core.Feed.FeedParserHelper {
    public static class TypeConversionHelper {

        /// <summary>
        /// Each alias maps to 1 for true or 0 for false. Enum.Parse matches names case-sensitively,
        /// so case variants are listed separately.
        /// </summary>
        private enum BooleanAliases { 
            Yes = 1,
            YES = 1,
            True = 1,
            yes = 1,
            @true = 1,
            t = 1,
            T = 1,
            y = 1,
            Y = 1,
            on = 1,
            _1 = 1,
            f = 0,
            F = 0,
            n = 0,
            N = 0,
            off = 0,
            _0 = 0,
            False = 0,
            @false = 0,
            No = 0,
            NO = 0,
            no = 0,
        }

        public static bool FromStringToBoolean(string value) {
            // Null or empty input returns false before parsing.
            if(string.IsNullOrEmpty(value)) {
                return false;
            }

            try {
                // Enum.Parse also accepts numeric text, so "1" gives true and "0" gives false.
                return Convert.ToBoolean(Enum.Parse(typeof(BooleanAliases), value));
            }
            catch(ArgumentException) {
                return false;
            }
        }
    }
}
