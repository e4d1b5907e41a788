namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    using System;
    using NationalInstruments.DataTypes;

    /// <summary>
    /// Helpers for converting objects during design-time, including for
    /// array compatibility.
    /// </summary>
    public static class ConversionHelper
    {
        /// <summary>
        /// Converts one instance to an instance of a new type using the platform's conversion rules.
        /// </summary>
        /// <param name="value">Instance to convert.</param>
        /// <param name="newType">New type to create.</param>
        /// <returns>A new instance.</returns>
        public static object ConvertInstance(object value, Type newType)
        {
            // Only an exact type match returns the instance unchanged; derived types still go
            // through conversion. A null value throws here from GetType.
            if (value.GetType() == newType)
            {
                return value;
            }

            var type = NationalInstruments.DataTypes.PFTypes.TypeToValriTor(newType);
            return DataServices.ConvertData(value, type);
        }
    }
}
