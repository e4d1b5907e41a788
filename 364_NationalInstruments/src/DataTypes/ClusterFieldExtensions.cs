using System.Globalization;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Helpers for the fields of cluster types (written new from its callers, which build clusters whose fields they
    /// don't name).
    /// </summary>
    public static class ClusterFieldExtensions
    {
        /// <summary>
        /// Makes the name a cluster field gets when it is given none: "Field" followed by its number.
        /// </summary>
        /// <param name="fieldNumber">The number of the field.</param>
        /// <returns>The field name.</returns>
        public static string MakeDefaultFieldName(this int fieldNumber)
        {
            return "Field" + fieldNumber.ToString(CultureInfo.InvariantCulture);
        }
    }
}
