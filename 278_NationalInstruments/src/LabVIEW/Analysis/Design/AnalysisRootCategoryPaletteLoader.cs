/*
 * Supplies the diagram's analysis root palette by giving the inherited resource palette loader the
 * path of an XML resource; the attributes export it as one shared instance, bound to the
 * NativeTarget keyword.
 */
using System;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.LabVIEW.Analysis.Design
{
    /// <summary>
    ///     Loader class for the analysis root palette.
    /// </summary>
    [BindsToKeyword("NativeTarget")]
    [ExportPaletteLoader("Diagram")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
    [PartMetadata("RootContainer", "")]
    [PartCreationPolicy(CreationPolicy.Shared)]
#pragma warning disable 618
    internal class AnalysisRootCategoryPaletteLoader : ResourcePaletteLoader
#pragma warning restore 618
    {
        /// <summary>
        /// The palette is read from the resource at this dotted path, so this string must change
        /// whenever that XML resource is renamed or moved.
        /// </summary>
        protected override String ResourcePath =>
            "NationalInstruments.Analysis.Design.Designer.Resources.AnalysisRootCategoryPalette.xml";
    }
}
