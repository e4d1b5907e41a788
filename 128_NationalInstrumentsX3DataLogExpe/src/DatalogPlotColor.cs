/*
 * Maps each plot color index to a fixed color string and back. A static constructor fills one
 * dictionary once. GetColorFromIndex reads it by key and returns a fallback string for indexes not
 * in the table, and GetIndexFromColor scans it for a matching value and returns Unknown when none
 * matches.
 */
using NationalInstruments.X3.DataLogExperiment.DataServices;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    /// <summary>
    /// A static class providing conversions from DatalogPlotColorIndex to and from strings.
    /// </summary>
    public static class DatalogPlotColor
    {
        /// <summary>
        /// Shared lookup table, filled once by the static constructor and only read afterwards.
        /// </summary>
        private static Dictionary<DatalogPlotColorIndex, string> _plotColors;

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so listing the same index twice would make the
        /// type initializer fail and leave the class unusable.
        /// </summary>
        static DatalogPlotColor()
        {
            _plotColors = new Dictionary<DatalogPlotColorIndex, string>();
            _plotColors.Add(DatalogPlotColorIndex.Black0, "#FF5D5D5D");//#FF5D5D5D
            _plotColors.Add(DatalogPlotColorIndex.Black1, "#FF838383");//#FF838383
            _plotColors.Add(DatalogPlotColorIndex.Black2, "#FFBDBDBD");//#FFBDBDBD
            _plotColors.Add(DatalogPlotColorIndex.Black3, "#FFD5D5D5");//#FFD5D5D5
            _plotColors.Add(DatalogPlotColorIndex.Red0, "#FF9F0000");//#FF9F0000
            _plotColors.Add(DatalogPlotColorIndex.Red1, "#FFD20202");//#FFD20202
            _plotColors.Add(DatalogPlotColorIndex.Red2, "#FFE04141");//#FFE04141
            _plotColors.Add(DatalogPlotColorIndex.Red3, "#FFED7A7A");//#FFED7A7A
            _plotColors.Add(DatalogPlotColorIndex.Purple0, "#FF6B3099");//#FF6B3099
            _plotColors.Add(DatalogPlotColorIndex.Purple1, "#FF7E40DA");//#FF7E40DA
            _plotColors.Add(DatalogPlotColorIndex.Purple2, "#FFA37AE0");//#FFA37AE0
            _plotColors.Add(DatalogPlotColorIndex.Purple3, "#FFC4B1E0");//#FFC4B1E0
            _plotColors.Add(DatalogPlotColorIndex.Magenta0, "#FFAB0043");//#FFAB0043
            _plotColors.Add(DatalogPlotColorIndex.Magenta1, "#FFCC0050");//#FFCC0050
            _plotColors.Add(DatalogPlotColorIndex.Magenta2, "#FFF50865");//#FFF50865
            _plotColors.Add(DatalogPlotColorIndex.Magenta3, "#FFD8799E");//#FFD8799E
            _plotColors.Add(DatalogPlotColorIndex.Yellow0, "#FFFFC800");//#FFFFC800
            _plotColors.Add(DatalogPlotColorIndex.Yellow1, "#FFFBD95C");//#FFFBD95C
            _plotColors.Add(DatalogPlotColorIndex.Yellow2, "#FFFFE68B");//#FFFFE68B
            _plotColors.Add(DatalogPlotColorIndex.Yellow3, "#FFFFEDAA");//#FFFFEDAA
            _plotColors.Add(DatalogPlotColorIndex.Orange0, "#FFD46800");//#FFD46800
            _plotColors.Add(DatalogPlotColorIndex.Orange1, "#FFFF7D00");//#FFFF7D00
            _plotColors.Add(DatalogPlotColorIndex.Orange2, "#FFFF9A38");//#FFFF9A38
            _plotColors.Add(DatalogPlotColorIndex.Orange3, "#FFFBB776");//#FFFBB776
            _plotColors.Add(DatalogPlotColorIndex.Brown0, "#FF785028");//#FF785028
            _plotColors.Add(DatalogPlotColorIndex.Brown1, "#FFBE7C13");//#FFBE7C13
            _plotColors.Add(DatalogPlotColorIndex.Brown2, "#FFC89D52");//#FFC89D52
            _plotColors.Add(DatalogPlotColorIndex.Brown3, "#FFC8B083");//#FFC8B083
            _plotColors.Add(DatalogPlotColorIndex.Blue0, "#FF026EBA");//#FF026EBA
            _plotColors.Add(DatalogPlotColorIndex.Blue1, "#FF1DA2FF");//#FF1DA2FF
            _plotColors.Add(DatalogPlotColorIndex.Blue2, "#FF57BAFF");//#FF57BAFF
            _plotColors.Add(DatalogPlotColorIndex.Blue3, "#FFABDBFD");//#FFABDBFD
            _plotColors.Add(DatalogPlotColorIndex.Green0, "#FF49BA00");//#FF49BA00
            _plotColors.Add(DatalogPlotColorIndex.Green1, "#FF5BE700");//#FF5BE700
            _plotColors.Add(DatalogPlotColorIndex.Green2, "#FFA0FF64");//#FFA0FF64
            _plotColors.Add(DatalogPlotColorIndex.Green3, "#FFA8FF70");//#FFA8FF70
            // HighlightColor is in the table, so it converts both ways; Unknown has no entry.
            _plotColors.Add(DatalogPlotColorIndex.HighlightColor, "#FF42B0EB");
        }

        public static string GetColorFromIndex(DatalogPlotColorIndex index)
        {
            if (_plotColors.ContainsKey(index))
            {
                return _plotColors[index];
            }
            else
            {
                // Fallback for any index missing from the table, such as Unknown. The fallback
                // string is not in the table itself, so passing it to GetIndexFromColor gives
                // Unknown.
                return "#FF000000";
            }
        }

        /// <summary>
        /// Finds the index by a linear scan of all entries and returns the first one whose color
        /// string matches.
        /// </summary>
        public static DatalogPlotColorIndex GetIndexFromColor(string color)
        {
            foreach (KeyValuePair<DatalogPlotColorIndex, string> keyValue in _plotColors)
            {
                // string.Equals is ordinal and case-sensitive, so the same color written with
                // lowercase hex letters, or a null color, finds no match and falls through to
                // Unknown.
                if (keyValue.Value.Equals(color))
                    return keyValue.Key;
            }

            return DatalogPlotColorIndex.Unknown;
        }
    }
}
