using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Orders exports of one contract: the higher weight wins (Weight metadata).
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [Foundation.Preserve(AllMembers = true)]
    public sealed class WeightAttribute : Attribute
    {
        /// <summary>
        /// Sets the weight of the export.
        /// </summary>
        /// <param name="weight">The weight.</param>
        public WeightAttribute(double weight)
        {
            Weight = weight;
        }

        /// <summary>
        /// Gets the weight of the export.
        /// </summary>
        public double Weight { get; }
    }
}
