using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Adds the weight metadata value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "TODO")]
    [MetadataAttribute]
    public class WeightAttribute : Attribute
    {
        /// <summary>
        /// Exposed as composition metadata through the Weight property.
        /// </summary>
        private readonly double _weight;

        /// <summary>
        /// Creates a new instance of a WeightAttribute.
        /// </summary>
        /// <param name="weight">Weight to be attached to the attributed class.</param>
        public WeightAttribute(double weight) : base()
        {
            _weight = weight;
        }

        /// <summary>
        /// Gets the weight to be attached to the attributed export.
        /// </summary>
        public double Weight
        {
            get { return _weight; }
        }
    }
}
