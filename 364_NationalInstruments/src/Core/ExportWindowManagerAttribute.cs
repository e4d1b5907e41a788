using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Core
{
    /// <summary>
    /// An exported IWindowManager
    /// </summary>
    /// <remarks>
    ///  Note: MEF uses the metadata interface type to construct an attribute instance when
    ///  accessing the exports in a catalog.
    /// </remarks>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportWindowManagerAttribute : ExportAttribute
    {
        /// <summary>
        /// Constructs a <see cref="ExportWindowManagerAttribute"/>.
        /// </summary>
        /// <param name="weight">A weighted index for the exported window manager.</param>
        public ExportWindowManagerAttribute(double weight)
            : base(typeof(IWindowManager))
        {
            // MEF reads this property back through the metadata interface, so its name and type
            // must match that interface.
            Weight = weight;
        }

        /// <summary>
        /// Gets the weight of the export.
        /// </summary>
        public double Weight { get; }
    }
}
