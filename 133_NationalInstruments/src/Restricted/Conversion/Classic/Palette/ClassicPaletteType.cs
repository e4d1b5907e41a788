/*
 * Registers one shared file-type part, exported both as ClassicFileType and as itself, that claims
 * ".mnu" files, names the next-gen palette document as its model definition type, and builds a
 * PaletteFile for each path passed to CreateFile.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.Classic.Palette;

namespace NationalInstruments.Restricted.Conversion.Classic.Palette
{
    [Export(typeof(ClassicFileType))]
    [Export(typeof(ClassicPaletteType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class ClassicPaletteType : ConvertibleFileType
    {
        public override IEnumerable<string> SupportedFileExtensions => ".mnu".ToEnumerable();
        public override BindingKeyword NextGenModelDefinitionType => "NationalInstruments.SourceModel.PaletteDocument";
        /// <summary>
        /// Each call returns a new PaletteFile without loading it.
        /// </summary>
        public override ClassicFile CreateFile(ICompositionHost host, LVPath path)
        {
            return new PaletteFile(host, path);
        }
    }
}
