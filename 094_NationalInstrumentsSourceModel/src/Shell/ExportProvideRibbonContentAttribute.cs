using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// Exports a class as an <see cref="IProvideRibbonContent"/> implementation
    /// for a host model type.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "TODO")]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [MetadataAttribute]
    public class ExportProvideRibbonContentAttribute : ExportAttribute
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ExportProvideRibbonContentAttribute"/> class.
        /// </summary>
        /// <param name="modelType">Host model type.</param>
        public ExportProvideRibbonContentAttribute(Type modelType)
            : base(typeof(IProvideRibbonContent))
        {
            // The single-argument form exports for the model type only, with no adorned type.
            ModelType = modelType;
            AdornedType = null;
        }
        /// <summary>
        /// Extended edition of the constructor seen above
        /// </summary>
        /// <param name="modelType">Host model type.</param>
        /// <param name="adornedType">type to be adorned</param>
        public ExportProvideRibbonContentAttribute(Type modelType, Type adornedType)
            : base(typeof(IProvideRibbonContent))
        {
            ModelType = modelType;
            // AdornedType narrows the export to a particular adorned type; both values are exposed
            // as export metadata because the class is a MetadataAttribute.
            AdornedType = adornedType;
        }

        /// <summary>
        /// Get special type to be adorned from export
        /// </summary>
        public Type AdornedType { get; private set; }

        /// <summary>
        /// Gets the model type.
        /// </summary>
        /// <value>The model type.</value>
        public Type ModelType { get; private set; }
    }
}
