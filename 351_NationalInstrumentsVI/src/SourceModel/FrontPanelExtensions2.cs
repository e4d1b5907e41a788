using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    public static class FrontPanelExtensions2
    {
        /// <summary>
        /// Strips away the individual target information, leaving the name without the target qualifier.
        /// </summary>
        /// <param name="prop">Name of property with optional leading target qualifier.</param>
        /// <returns>The name without the target qualifier</returns>
        public static string MakeUserVisiblePropertyName(string prop)
        {
            string userVisiblePropertyName = prop;
            if (prop.Contains("."))
            {
                // Only the second segment is kept: "Target.Value" gives "Value", and "A.B.C" gives
                // "B", so anything after a second dot is lost.
                userVisiblePropertyName = prop.Split('.')[1];
            }

            return userVisiblePropertyName;
        }
    }
}
