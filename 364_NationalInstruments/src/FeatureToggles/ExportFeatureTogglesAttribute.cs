using System;
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// Marks a class as exporting an IFeatureTogglesProvider
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [StableApi]
    public sealed class ExportFeatureTogglesAttribute : ExportAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportFeatureTogglesAttribute"/> class.
        /// </summary>
        public ExportFeatureTogglesAttribute()
           : base(typeof(IFeatureTogglesProvider))
        {
        }

        /// <summary>
        /// The weight for the metadata
        /// </summary>
        public double Weight
        {
            // Weight has no setter in the metadata view shown, so it keeps its default of 0 there
            // unless set some other way.
            get;
            set;
        }
    }
}
