using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.Editor.Interfaces
{
    /// <summary>
    /// Use this attribute to export custom show/hide info
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "TODO")]
    [MetadataAttribute]
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ExportProvideShowHideRibbonContentAttribute : ExportAttribute
    {
        /// <summary>
        /// Uses this constructor when you want to attach this show/hide info to a node with a specific type
        /// </summary>
        /// <param name="modelType">Target Type</param>
        /// <param name="adornedType">Acceptable Adorned Type</param>
        public ExportProvideShowHideRibbonContentAttribute(Type modelType, Type adornedType)
            : base(typeof(IProvideShowHideRibbonContent))
        {
            // Both constructors export under the IProvideShowHideRibbonContent contract. Because
            // of MetadataAttribute, MEF exposes ModelType and AdornedType as export metadata, and
            // importers can filter on them.
            ModelType = modelType;
            AdornedType = adornedType;
        }

        /// <summary>
        /// Uses this constructor when you want to attach this show/hide info to a node with the target type
        /// and no particular adorned type
        /// </summary>
        /// <param name="modelType">Target Type</param>
        public ExportProvideShowHideRibbonContentAttribute(Type modelType)
            : base(typeof(IProvideShowHideRibbonContent))
        {
            // No check is made for null modelType.
            ModelType = modelType;
            // A null AdornedType marks an export that is not tied to any particular adorned type.
            AdornedType = null;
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
