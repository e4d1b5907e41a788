/*
 * Turns a dotted property name into its user-visible form by keeping only the part after the first
 * dot.
 */
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.SourceModel
{
    public static class FrontPanelExtensions2
    {
        public static string MakeUserVisiblePropertyName(string prop)
        {
            string returnVal = prop;
            // A name without a dot is returned as is.
            if (prop.Contains('.'))
            {
                // Only the second segment is kept: "A.B" gives "B", "A.B.C" gives "B", and "A."
                // gives an empty string.
                returnVal = (prop.Split('.')[1]);
            }
            return returnVal;
        }
    }
}
