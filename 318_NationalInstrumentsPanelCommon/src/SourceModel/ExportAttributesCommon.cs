using System;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Contains meta-data about the <see cref="IControlModelTag"/> that defines the <see cref="IGroupedControl"/>, and the <see cref="IGroupedControl"/> itself.
    /// </summary>
    [StableApi]
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportGroupedControlAttribute : ExportAttribute
    {
        /// <summary>
        /// Constructor for the <see cref="IGroupedControl"/> MEF export attribute.
        /// </summary>
        /// <param name="modelType">The <see cref="Type"/> of the <see cref="IControlModelTag"/> this <see cref="IGroupedControl"/> supports.</param>
        public ExportGroupedControlAttribute(Type modelType) : base(typeof(IGroupedControl))
        {
            // Stores the full type name rather than the Type, so the value can be used as MEF
            // export metadata; a null modelType throws here.
            ModelType = modelType.FullName;
        }

        /// <summary>
        /// The full <see cref="Type"/> name of the <see cref="IControlModelTag"/> that this <see cref="IGroupedControl"/> supports.
        /// </summary>
        public string ModelType { get; private set; }
    }

    /// <summary>
    /// Contains meta-data about the <see cref="IControlModelTag"/> that has the <see cref="IHasGroupedControls"/>, and the <see cref="IHasGroupedControls"/> itself.
    /// </summary>
    [StableApi]
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportHasGroupedControlsAttribute : ExportAttribute
    {
        /// <summary>
        /// Constructor for the <see cref="IHasGroupedControls"/> MEF export attribute.
        /// </summary>
        /// <param name="modelType">The <see cref="Type"/> of the <see cref="IControlModelTag"/> that has the <see cref="IHasGroupedControls"/>.</param>
        public ExportHasGroupedControlsAttribute(Type modelType) : base(typeof(IHasGroupedControls))
        {
            // Same metadata as ExportGroupedControlAttribute, but the export contract is
            // IHasGroupedControls, so importers of that contract can select by model type name.
            ModelType = modelType.FullName;
        }

        /// <summary>
        /// The full <see cref="Type"/> name of the <see cref="IControlModelTag"/> that has the <see cref="IHasGroupedControls"/>.
        /// </summary>
        public string ModelType { get; private set; }
    }
}
