/*
 * Registers, as one shared MEF export under both the ClassicFileType contract and its own type, a
 * file type that claims no file extensions, maps to the SharedResourceCollection model definition,
 * and builds a GlobalVirtualInstrument for each path passed to CreateFile.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Conversion.Classic.VI
{
    /// <summary>
    /// This class enables conversion of Classic Global VI components.
    /// </summary>
    [Export(typeof(ClassicFileType))]
    [Export(typeof(ClassicGlobalFileType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ClassicGlobalFileType : ConvertibleFileType
    {
        public override bool DoNotCopyFile => true;

        public override BindingKeyword NextGenModelDefinitionType =>
            (BindingKeyword)"SharedResourceCollection";

        readonly string[] _extensions = {};

        public override IEnumerable<string> SupportedFileExtensions => _extensions;

        public override ClassicFile CreateFile(ICompositionHost host, LVPath path)
        {
            // Each call returns a new file object, although this file type itself is shared.
            return new GlobalVirtualInstrument(host, path);
        }
    }
}
