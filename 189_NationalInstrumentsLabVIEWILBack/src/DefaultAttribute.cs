using System;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model
{
    /// <summary>
    /// Attribute class for specifying the Default property
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)] // Applicable only to Property members.
    public sealed class DefaultAttribute : System.Attribute
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="value">Value of default</param>
        public DefaultAttribute(object value)
        {
            // Stored as given; null is accepted.
            Value = value;
        }

        /// <summary>
        /// The value of the default attribute
        /// </summary>
        public object Value
        {
            get;
            private set;
        }
    }
}
