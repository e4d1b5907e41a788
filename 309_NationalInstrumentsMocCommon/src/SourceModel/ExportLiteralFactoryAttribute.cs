/*
 * Marks a class as a MEF export under the ILiteralFactory contract; as a metadata attribute, its
 * public Weight property is published in the export's metadata.
 */
using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Attribute for classes which export literal factories
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ExportLiteralFactoryAttribute : ExportAttribute
    {
        public ExportLiteralFactoryAttribute(double weight = 0.5)
            : base(typeof(ILiteralFactory))
        {
            Weight = weight;
        }

        /// <summary>
        /// Exposed to MEF as the "Weight" metadata entry; fixed once constructed.
        /// </summary>
        public double Weight { get; private set; }
    }
}
