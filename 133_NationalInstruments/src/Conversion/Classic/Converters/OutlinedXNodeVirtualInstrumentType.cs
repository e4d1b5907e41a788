using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Restricted.Conversion.Classic.Converters;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// File type for supporting conversion of outlined xnodes for the nextgen "required" file structure.
    /// </summary>
    [Export(typeof(OutlinedXNodeVirtualInstrumentType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class OutlinedXNodeVirtualInstrumentType : ScriptedVirtualInstrumentBaseFileType
    {
        public override ClassicFile CreateFile(ICompositionHost host, LVPath path)
        {
            // Shared export, so one type instance creates the in-memory outlined XNode files for
            // every path.
            return new OutlinedXNodeVirtualInstrument(host, path);
        }
    }
}
