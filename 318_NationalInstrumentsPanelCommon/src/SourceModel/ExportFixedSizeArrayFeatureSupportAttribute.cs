using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Attribute to declare fixed size array feature support exports.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportFixedSizeArrayFeatureSupportAttribute : ExportAttribute
    {
        /// <summary>
        /// Constructor for the <see cref="ExportFixedSizeArrayFeatureSupportAttribute"/> class.
        /// </summary>
        public ExportFixedSizeArrayFeatureSupportAttribute()
            : base(typeof(IFixedSizeArrayFeatureSupport))
        {
        }
    }
}
