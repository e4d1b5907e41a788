/*
 * Registers the polymorphic VI file type as one shared part, exported under the general file-type
 * contract and its own class. It targets the modes-palette document definition and creates a
 * PolyVirtualInstrument for each path. The type reports itself as convertible and to be added to
 * the project, and asks that the source file not be copied.
 */
namespace NationalInstruments.Conversion.Classic.VI
{
    using NationalInstruments.Composition;
    using NationalInstruments.Conversion.Classic.FileTypes.Common;
    using NationalInstruments.Conversion.Classic.Runner;
    using NationalInstruments.MocCommon.Design;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Runtime.CompilerServices;

    [PartCreationPolicy(CreationPolicy.Shared), Export(typeof(ClassicFileType)), Export(typeof(ClassicPolyVIType))]
    public class ClassicPolyVIType : ConvertibleFileType
    {
        [Import]
        public NationalInstruments.Composition.ICompositionHost Host { get; set; }

        /// <summary>
        /// An empty list means no extension on a path can select this type through this property.
        /// </summary>
        public override IEnumerable<string> SupportedFileExtensions =>
            Enumerable.Empty<string>();

        public override bool IsConvertible =>
            true;

        public override bool AddToProject =>
            true;

        public override bool DoNotCopyFile =>
            true;

        public override NationalInstruments.Core.BindingKeyword NextGenModelDefinitionType =>
            (NationalInstruments.Core.BindingKeyword)NationalInstruments.SourceModel.ModesPaletteDocumentType.ModelDefinitionTypeString;

        public override NationalInstruments.Conversion.Classic.FileTypes.Common.ClassicFile CreateFile(NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Conversion.Classic.LVPath path) =>
            new PolyVirtualInstrument(host, path);
    }
}
