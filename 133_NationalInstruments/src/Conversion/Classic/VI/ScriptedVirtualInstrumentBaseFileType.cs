using NationalInstruments.Core;
using NationalInstruments.VI.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Conversion.Classic.VI
{
    /// <summary>
    /// Base class for ClassicFileType of Strict Type Definition and Owned Control files.
    /// </summary>
    public abstract class ScriptedVirtualInstrumentBaseFileType : ClassicVIType
    {
        /// <summary>
        /// No extensions are claimed, so derived type-def and owned-control types are chosen by
        /// means other than file extension.
        /// </summary>
        public override IEnumerable<string> SupportedFileExtensions => Enumerable.Empty<string>();

        public override BindingKeyword NextGenModelDefinitionType =>
            NationalInstruments.VI.SourceModel.VirtualInstrument.ModelDefinitionTypeKeyword;
    }
}
