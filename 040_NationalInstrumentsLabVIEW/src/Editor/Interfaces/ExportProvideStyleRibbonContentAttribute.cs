using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.Editor.Interfaces
{
    /// <summary>
    /// Export this attribute to provide custom style info for your particular node type
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "TODO")]
    [MetadataAttribute]
    public class ExportProvideStyleRibbonContentAttribute : ExportAttribute
    {
        /// <summary>
        /// Use this constructor when you want to attach the style info to a node with the desired
        /// type and no particular XamlElement
        /// </summary>
        /// <param name="modelType">Target Type</param>
        public ExportProvideStyleRibbonContentAttribute(Type modelType)
            : base(typeof(IProvideStyleRibbonContent))
        {
            // Both constructors export under the IProvideStyleRibbonContent contract.
            // MetadataAttribute turns ModelType and AdornedType into MEF metadata that importers
            // can filter on.
            ModelType = modelType;
            // A null AdornedType means the style info applies to the model type with no particular
            // XamlElement.
            AdornedType = null;
        }

        /// <summary>
        /// Use this constructor when you want to attach the style info only to a specific XamlElement
        /// </summary>
        /// <param name="modelType">Target Type</param>
        /// <param name="adornedType">Acceptable Adorned Type</param>
        public ExportProvideStyleRibbonContentAttribute(Type modelType, Type adornedType)
            : base(typeof(IProvideStyleRibbonContent))
        {
            // Setting adornedType limits this export to that adorned element type. Neither
            // argument is checked for null.
            ModelType = modelType;
            AdornedType = adornedType;
        }

        /// <summary>
        /// Acceptable Adorned Type
        /// </summary>
        public Type AdornedType { get; private set; }

        /// <summary>
        /// Target Type
        /// </summary>
		public Type ModelType { get; private set; }
    }
}
